using UnityEngine;

/// <summary>
/// Touching a question block gives a random gun from 1 to 8 for 35 shots; play waits behind the
/// transparent panel until the get-gun effect ends (TurnOffGetGuneff.CaiGi).
/// </summary>
public class PlayerGetGun : MonoBehaviour
{
    public static PlayerGetGun getGun;
    public static bool isGet;
    public static int randomGun;
    public GameObject obj;

    void Awake()
    {
        getGun = this;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "block" || col.tag == "block1")
        {
            col.gameObject.SetActive(false);
            randomGun = Random.Range(1, 9);
            PlayerPrefs.SetInt("GunIndex", randomGun);
            for (int i = 0; i < GameManager._GameManager.gunObj.Length; i++)
            {
                GameManager._GameManager.gunObj[i].SetActive(i == randomGun);
            }
            GameManager._GameManager.obj1.SetActive(true);
            obj.SetActive(true);
            isGet = true;
            GameManager._GameManager.transparentPanel.SetActive(true);
            Time.timeScale = 0;
        }
    }
}
