/*
 * Keeps a single holder of sound-effect clips across scene loads: the first instance becomes the
 * static reference and is kept alive, and any later duplicate destroys itself.
 */
using UnityEngine;

public class AudioEff : MonoBehaviour {
    public AudioSource audioEffSource;
    public static AudioEff audioEff;
    public AudioClip[] soundEff;
    public AudioClip[] exploresion;
    private void Awake()
    {
        if (audioEff == null)
        {
            DontDestroyOnLoad(gameObject);
            audioEff = this;
        }
        else if (audioEff != this)
        {
            Destroy(gameObject);
        }
    }
}
