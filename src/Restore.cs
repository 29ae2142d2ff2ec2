/*
 * Refills an Image's fillAmount from 0 each time the object is enabled. When the fill is complete
 * it re-shows the gun countdown, undoes state specific to the current gun and hides itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Restore : MonoBehaviour
{
    public Image restore;

    private void OnEnable()
    {
        restore.fillAmount = 0;
        StartCoroutine(RestoreTime());
    }
    IEnumerator RestoreTime()
    {
        while (restore.fillAmount < 1f)
        {
            yield return new WaitForSeconds(0.05f);
            // Each 0.05 s wait adds deltaTime/5. For example, with deltaTime 0.02 that is 0.004
            // per step, about 250 steps or 12.5 s to fill.
            restore.fillAmount += Time.deltaTime / 5;
        }
        if (restore.fillAmount >= 1f)
        {
            GunTimeSecond.thisCounDown.gameObject.SetActive(true);
            // GunIndex 6 re-enables ms07a's collider. GunIndex 7 or 8 clears GameManager.check,
            // stores CanFly as 0 and puts the player's body back under physics.
            if (PlayerPrefs.GetInt("GunIndex") == 6)
            {
                ms07a.thisMs07.col.enabled = true;
            }
            else
            if (PlayerPrefs.GetInt("GunIndex") == 7 | PlayerPrefs.GetInt("GunIndex") == 8)
            {
                GameManager._GameManager.check = false;
                PlayerPrefs.SetInt("CanFly", 0);
                PlayerMover.playerMove.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
            }
            gameObject.SetActive(false);
        }
    }
}
