/*
 * Disables its animator on Awake and exposes the last awakened instance as gun.
 */
using UnityEngine;

public class FlameGun : MonoBehaviour
{
    public static FlameGun gun;
    public Animator anim;
    public SpriteRenderer spr;
    public Sprite img;
    private void Awake()
    {
        anim.enabled = false;
        gun = this;
    }
}
