/*
 * Awake switches the animator off and records this instance as gun.
 */
using UnityEngine;

public class m16Gun : MonoBehaviour
{
    public static m16Gun gun;
    public Animator anim;
    public SpriteRenderer spr;
    public Sprite img;
    private void Awake()
    {
        anim.enabled = false;
        gun = this;
    }
}
