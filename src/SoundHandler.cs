using UnityEngine;

public class SoundHandler : MonoBehaviour
{
    public static SoundHandler self;

    public AudioClip clip_button;

    void Awake()
    {
        self = this;
    }

    public static void playClip(AudioClip clip, bool oneShot) {
        self.GetComponent<AudioSource>().PlayOneShot(clip);
    }
}
