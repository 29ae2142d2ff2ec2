/*
 * Plays background music from a single instance that survives scene loads, and Start picks one of
 * the first four tracks at random.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
    public AudioSource audioMan;
    public AudioClip[] bgAudio;
    public static AudioManager audioManager;
    private void Awake()
    {
        if (audioManager == null)
        {
            DontDestroyOnLoad(gameObject);
            audioManager = this;
        }
        else if (audioManager != this)
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start () {
        // The integer overload excludes the upper bound, so the index is 0 to 3 and bgAudio must
        // hold at least four clips.
        audioMan.clip = bgAudio[Random.RandomRange(0,4)];
        audioMan.Play();
	}
}
