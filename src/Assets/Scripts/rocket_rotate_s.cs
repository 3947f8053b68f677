/*
 * On start, spawns a rocket sound at this object's position, with its volume parsed from the
 * stored "sound_value" string. Each frame it spins the mesh 5 degrees around its local y axis.
 * pause and play stop and resume the spin by toggling enabled.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class rocket_rotate_s : MonoBehaviour
{
    public GameObject mesh;
    public GameObject sound_rocket;
    public virtual void Start()
    {
        ((GameObject)Object.Instantiate(sound_rocket, this.transform.position, Quaternion.Euler(0, 0, 0))).SendMessage("set_volume", UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value")));
    }

    public virtual void Update()
    {
        mesh.transform.Rotate(0, 5, 0);
    }

    public virtual void pause()
    {
        this.enabled = false;
    }

    public virtual void play()
    {
        this.enabled = true;
    }

    public virtual void Main()
    {
    }
}
