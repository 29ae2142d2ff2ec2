/*
 * Turns off its animator on Awake and publishes the latest instance as gun.
 */
using UnityEngine;

public class GunShort : MonoBehaviour
{
    public static GunShort gun;
    public Animator anim;
    public SpriteRenderer spr;
    public Sprite img;
    private void Awake()
    {
        anim.enabled = false;
        gun = this;
    }
}
