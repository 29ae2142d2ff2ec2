/*
 * Sets the main camera to render every layer except layer 10.
 */
using UnityEngine;

public class Flash : MonoBehaviour
{
    public void StartChange()
    {
        // -1 has every bit set, and subtracting 1 << 10, which is 1024, clears only bit 10.
        Camera.main.GetComponent<Camera>().cullingMask = -1 - (1 << 10);
    }
}
