/*
 * Every frame, plays the animation that matches the stored GunIndex: 2 and 7 play bazoka, 3
 * IceBroken, 4 lifeGhost and 5 flame. Other values play nothing. Once check is set, the object
 * hides itself on the next frame.
 */
using UnityEngine;

public class IceBroken : MonoBehaviour
{
    public bool check;
    public Animator anim;

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("GunIndex") == 2)
        {
            anim.Play("bazoka");
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 3)
        {
            anim.Play("IceBroken");
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 4)
        {
            anim.Play("lifeGhost");
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 5)
        {
            anim.Play("flame");
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 7)
        {
            anim.Play("bazoka");
        }
        if (check)
        {
            // The flag is reset before deactivating, so a reused object starts unflagged.
            check = false;
            gameObject.SetActive(false);
        }
    }
}
