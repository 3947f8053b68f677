/*
 * Defines a component whose Start, Update and Main bodies are empty.
 */
using UnityEngine;

[System.Serializable]
public class music_controller_s : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
