/*
 * Spins the blade 30 degrees around its local y axis every frame while enabled. pause and play
 * toggle that by switching enabled, which stops Update from being called.
 */
using UnityEngine;

[System.Serializable]
public class rotate_blade_s : MonoBehaviour
{
    public GameObject blade;
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        blade.transform.Rotate(0, 30, 0);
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
