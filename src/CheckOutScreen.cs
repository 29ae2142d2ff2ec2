/*
 * Ends the run once the player's collider leaves the camera view. Each frame it tests the
 * collider's bounds against the main camera's frustum planes. When the test fails, it pauses time,
 * sets GameManager's life to zero, counts the death in PlayerPrefs, tints the three heart icons
 * and hands off to PlayerDie.OutScreenDie.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckOutScreen : MonoBehaviour {
    Plane[] planes;
    public Collider2D col;
    // Update is called once per frame
    void Update()
    {
        if (!I_Can_See())
        {
            Time.timeScale = 0;
            GameManager._GameManager.life = 0;
            // A missing key reads as 0, so the first such death stores 1.
            PlayerPrefs.SetInt("dietime", (PlayerPrefs.GetInt("dietime") + 1));
            GameManager._GameManager.liveHeart1.GetComponent<Image>().color = new Color32(85,255,255,85);
            GameManager._GameManager.liveHeart2.GetComponent<Image>().color = new Color32(85, 255, 255, 85);
            GameManager._GameManager.liveHeart3.GetComponent<Image>().color = new Color32(85, 255, 255, 85);
            PlayerDie.die.OutScreenDie();
        }
    }
    /// <summary>
    /// Returns true when any part of the bounds box is inside the frustum, so a collider that is
    /// only partly visible still counts as seen.
    /// </summary>
    bool I_Can_See()
    {
        planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
        if (GeometryUtility.TestPlanesAABB(planes, col.bounds))
        {
            return true;
        }
        return false;
    }
}
