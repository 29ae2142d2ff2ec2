/*
 * Each frame enables the animator and plays the clip chosen by the shared currentIndex (0 default,
 * 1 light, 2 laser). If check has been set, it clears check and deactivates the object, so the
 * next activation runs normally.
 */
using UnityEngine;

public class fireShowEff : MonoBehaviour
{
    [HideInInspector]
    public static int currentIndex = 0;

    public Transform gunPos;
    public bool check;
    public Animator anim;
    [HideInInspector]
    public string gun;
    public BoxCollider2D[] col;

    private bool checkBullet;
    // Use this for initialization
    void Start()
    {
       

    }
    // Update is called once per frame
    void Update()
    {
        StartShot();
        StopShot();
    }
    void StartShot()
    {
        anim.enabled = true;
        // Other index values play no new clip.
        if (currentIndex == 0)
        {
            anim.Play("default");
        }
        if (currentIndex == 1)
        {
            anim.Play("light");
        }
        if (currentIndex == 2)
        {
            anim.Play("laser");
        }

    }
    public void StopShot()
    {
        if (check)
        {
            check = false;
            gameObject.SetActive(false);
        }
    }
}
