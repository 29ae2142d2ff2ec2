/*
 * A collectible that counts itself into GameManager's coin total on contact and saves the total at
 * once. CoiLoss hides the coin and brings it back 1.5 seconds later, reset to its original sprite
 * and unit scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Coin : MonoBehaviour
{
    public float speed;
    SpriteRenderer coinSpr;
    Animator anim;
    public Sprite originalCoin;
    private void Awake()
    {
        anim = GetComponent<Animator>();
        // The animator stays off until the coin is touched, so its animation plays only after
        // pickup.
        anim.enabled = false;
        coinSpr = GetComponent<SpriteRenderer>();
        coinSpr.sprite = originalCoin;
        coinSpr.gameObject.transform.localScale = new Vector3(1, 1, 1);
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        // Both the normal and the protected player tags count as a pickup.
        if (col.tag == "Player" | col.tag == "PlayerProtect")
        {
            anim.enabled = true;
            GameManager._GameManager.coinAchived++;
            GameManager._UIManager.SetConAchived(GameManager._GameManager.coinAchived);
            // The total is written to PlayerPrefs on every pickup, so it persists even if the game
            // stops mid-run.
            PlayerPrefs.SetInt("coinAchived", GameManager._GameManager.coinAchived);
            PlayerPrefs.Save();
        }
    }

    public void CoiLoss()
    {
        coinSpr.enabled = false;
        anim.enabled = false;
        // StartCoroutine needs this GameObject to be active, and only the renderer is hidden here.
        StartCoroutine(HienLai());
    }
    IEnumerator HienLai()
    {
        yield return new WaitForSeconds(1.5f);
        // The renderer is fetched again if the cached reference has become null.
        if (coinSpr == null)
        {
            coinSpr = GetComponent<SpriteRenderer>();
        }
        coinSpr.enabled = true;
        coinSpr.sprite = originalCoin;
        coinSpr.gameObject.transform.localScale = new Vector3(1,1,1);
    }
}
