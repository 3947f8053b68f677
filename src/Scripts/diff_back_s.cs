/*
 * Draws a border image over the whole screen at GUI depth 1; pause and play hide and show it by
 * disabling the component.
 */
using UnityScript.Lang;
[System.Serializable]
public class diff_back_s : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D border_image;
	public diff_back_s()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void pause()
	{
		enabled = false;
	}
	public virtual void play()
	{
		enabled = true;
	}
	public virtual void OnGUI()
	{
		UnityEngine.GUI.depth = 1;
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), border_image);
	}
}
