/*
 * Destroys its object once more than destroy_time frames have been counted in Update. Senders can
 * set the attached AudioSource volume through the set_volume message.
 */
using UnityEngine;

[System.Serializable]
public class sound_s : MonoBehaviour
{
    public float destroy_time = 0;
    private int step = 0;
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        ++step;
        // The count is in frames, not seconds; with destroy_time 0, the object is destroyed on the
        // first frame.
        if (step > destroy_time)
        {
            Object.Destroy(this.gameObject);
        }
    }

    public virtual void set_volume(float value)
    {
        this.audio.volume = value;
    }

    public virtual void Main()
    {
    }
}
