/*
 * Plays the skipeBroken animation every frame and hides its object on the first frame after check
 * is set true.
 */
using UnityEngine;

public class Destroy : MonoBehaviour
{
    public bool check;
    public Animator anim;
    void Awake()
    {
        check = false;
    }

    // Update is called once per frame
    void Update()
    {
        anim.Play("skipeBroken");
        if (check)
        {
            // The flag is cleared before hiding, so the next activation starts unflagged.
            check = false;
            gameObject.SetActive(false);
        }
    }
}
