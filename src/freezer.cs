/*
 * On Awake, stops its animator and stores itself in the static gun field.
 */
using UnityEngine;

public class freezer : MonoBehaviour
{
    public static freezer gun;
    public Animator anim;
    public SpriteRenderer spr;
    public Sprite img;
    private void Awake()
    {
        anim.enabled = false;
        gun = this;
    }
}
