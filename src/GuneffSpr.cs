/*
 * Every frame copies PlayerGetGun.randomGun and shows the sprite one position below it, so 3 shows
 * gunSpr[2]. Values outside 0 to 9 change nothing.
 */
using UnityEngine;

public class GuneffSpr : MonoBehaviour
{
    public SpriteRenderer spr;
    private int guntype;
    public Sprite[] gunSpr = new Sprite[8];

    // Update is called once per frame
    void Update()
    {
        guntype = PlayerGetGun.randomGun;
        for (int i = 0; i < 10; i++)
        {
            if (i == guntype)
            {
                spr.sprite = gunSpr[i-1];
            }
        }
    }
}
