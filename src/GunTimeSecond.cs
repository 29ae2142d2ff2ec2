/*
 * Runs a half-second countdown on a text mesh each time the object is enabled. At zero it restores
 * the equipped gun by writing equipGun back to GunIndex, undoing the states tied to indices 6 to
 * 8, activating only the matching gunObj entry and hiding the counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GunTimeSecond : MonoBehaviour
{
    [HideInInspector]
    public static int counDownTime;
    public TextMesh txtMesh;
    public static GunTimeSecond thisCounDown;
    // Use this for initialization
    private void OnEnable()
    {
        counDownTime = 25;
        thisCounDown = this;
        gameObject.SetActive(true);
        txtMesh.text = counDownTime.ToString();
        // The coroutine gets a copy of 25, so the static counDownTime is not decremented while it
        // runs.
        StartCoroutine(CountDown(counDownTime));
    }
    public IEnumerator CountDown(int countValue)
    {
        txtMesh.text = countValue.ToString();
        for (int i = countValue; i >= 0; i--)
        {
            // Starting from 25, the text reaches 0 after 25 ticks, about 12.5 seconds.
            yield return new WaitForSeconds(0.5f);
            countValue--;
            txtMesh.text = countValue.ToString();
            if (countValue == 0)
            {
                PlayerPrefs.SetInt("GunIndex", GameManager._GameManager.equipGun);

                if (PlayerPrefs.GetInt("GunIndex") == 6)
                { 
                    ms07a.thisMs07.col.enabled = false; 
                }
                else if (PlayerPrefs.GetInt("GunIndex") == 7 || PlayerPrefs.GetInt("GunIndex") == 8)
                {
                    GameManager._GameManager.check = false;
                    PlayerPrefs.SetInt("CanFly", 1);
                    // For indices 7 and 8 this turns physics back on for the player and sets
                    // CanFly to 1.
                    PlayerMover.playerMove.gameObject.GetComponent<Rigidbody2D>().isKinematic = false; 
                }
                for (int j = 0; j < GameManager._GameManager.gunObj.Length; j++)
                {
                    if (j == PlayerPrefs.GetInt("GunIndex"))
                    {
                        GameManager._GameManager.gunObj[j].SetActive(true);
                    }
                    else
                    {
                        GameManager._GameManager.gunObj[j].SetActive(false);
                    }
                }
                counDownTime = 35;
                if (PlayerPrefs.GetInt("GunIndex") == 6 || PlayerPrefs.GetInt("GunIndex") == 7 || PlayerPrefs.GetInt("GunIndex") == 8)
                {
                    GameManager._GameManager.obj3.SetActive(true);
                }
                // Deactivating the object also stops this coroutine, so the loop ends before its
                // last iteration.
                gameObject.SetActive(false);
            }
        }
    }
}
