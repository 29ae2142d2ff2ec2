/*
 * Awake disables the animator and publishes the instance as gun. Shot enables the animator again
 * and plays the clip that matches the saved GunIndex.
 */
using UnityEngine;

public class Gun : MonoBehaviour
{
    public static Gun gun;
    public Animator anim;
    public bool check;
    public SpriteRenderer spr;
    public Sprite img;
    private void Awake()
    {
        anim.enabled = false;
        gun = this;
    }
    public void Shot()
    {
        anim.enabled = true;
        // A missing key reads as 0. Index 4 and indices above 5 play no new clip and leave the
        // animator enabled in its current state.
        if (PlayerPrefs.GetInt("GunIndex") == 0)
        {
            anim.Play("shortgun");
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 1)
        {
            anim.Play("m16a1gun");
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 2)
        {
            anim.Play("bazoka");
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 3)
        {
            anim.Play("freezerGun");
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 5)
        {
            anim.Play("flameGun");
        }
    }
}
