/*
 * Dims the whole screen by stretching one texture over it at 80% opacity, at GUI depth 3 so that
 * GUI with a lower depth draws on top.
 */
using UnityEngine;

[System.Serializable]
public class pause_black_s : MonoBehaviour
{
    public Texture2D image;
	public void Start()
	{
	}
	public void Update()
	{
	}
	public void OnGUI()
	{
		GUI.depth = 3;
		GUI.color = new Color(1,1,1,0.8f);
		GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height),image);
	}
    public void Main()
    {
    }
}
