/*
 * Chooses which ad to show from the stored dietime count. It reads the count but never increments
 * it.
 */
using UnityEngine;

public class DieShowAds : MonoBehaviour
{
    public void ShowAds()
    {
        if (PlayerPrefs.GetInt("dietime") <= 2)
        { AdsControl.Instance.showAds(); }
        else if (PlayerPrefs.GetInt("dietime") == 3) { AdsControl.Instance.showStartApp(); }
        else if (PlayerPrefs.GetInt("dietime") == 4)
        {
            PlayerPrefs.SetInt("dietime", 0);
            // At a count of 4 the count goes back to 0 and a Unity Ads ad is shown. Counts above 4
            // show nothing.
            UnityEngine.Advertisements.Advertisement.Show();
        }
        else { }
    }
}
