/*
 * Keeps one AdsManager alive across scene loads: the first instance is stored statically and kept,
 * and any later copy destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdsManager : MonoBehaviour
{
    public static AdsManager adsMan;
    private void Awake()
    {
        if (adsMan == null)
        {
            DontDestroyOnLoad(this.gameObject);
            adsMan = this;
        }
        else if (adsMan != this)
        {
            Destroy(this.gameObject);
        }

    }
}
