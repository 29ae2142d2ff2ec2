/*
 * Handles the two ways the player dies. DieNm covers death during play: it spawns a dead body and
 * pushes it off, hides the player and the weapons, and shows the dead panel through a coroutine
 * after 1.5 real seconds. OutScreenDie is called by CheckOutScreen after time is already paused,
 * and it shows the panel at once. Both paths record distance and kills for the result screen, call
 * NewRecord on a tie or better, save the equipped gun and map it to the pool and effect indexes
 * that the firing code reads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class PlayerDie : MonoBehaviour {

    Animator animaor;
    /// <summary>
    /// Must be assigned before Start runs, because Start hides it.
    /// </summary>
    [HideInInspector]
    public GameObject deadPanel;
    [HideInInspector]
    public GameObject dieObj;
    /// <summary>
    /// Entry 0 or 1 is chosen by DeadScipt from PlayerMover's whichPlayer.
    /// </summary>
    public Sprite[] dieSprite = new Sprite[2];

    /// <summary>
    /// Set in Awake, and CheckOutScreen reaches OutScreenDie through it.
    /// </summary>
    public static PlayerDie die;
    void Awake()
    {
        die = this;
    }

    void Start()
    {
        animaor = GetComponent<Animator>();
        deadPanel.SetActive(false);
  
    }

    public void DieNm()
    {
        UIManager._UIManager.SetYouRan(GameManager._GameManager.distanceAchived);
        UIManager._UIManager.SetYouKill(GameManager._GameManager.killNumber);
        Instantiate(GameManager._GameManager.deadCharacter, transform.position, Quaternion.identity);
        // The push of 15 on x moves the player's own body. The camera stops following on the next
        // line, so the body leaves the frame.
        GetComponent<Rigidbody2D>().velocity = new Vector2(15, 0);
        Camera.main.GetComponent<CameraFollow>().enabled = false;
        // Loops over gunType's length but indexes gunObj, so gunObj needs at least as many entries
        // as gunType.
        for (int i = 0; i < GameManager._GameManager.gunType.Length; i++)
        {
            if (GameManager._GameManager.gunObj[i].activeInHierarchy == true)
            {
                GameManager._GameManager.gunObj[i].SetActive(false);
            }
        }
        if (GameManager._GameManager.obj3.activeInHierarchy == true)
        {
            GameManager._GameManager.obj3.SetActive(false);
        }
        if (PlayerGetGun.getGun.obj.activeInHierarchy == true)
        {
            PlayerGetGun.getGun.obj.SetActive(false);
        }
        GameManager._GameManager.jumpBtn.SetActive(false);
        GameManager._GameManager.fireBtn.SetActive(false);

        // The comparison is greater than or equal, so equalling the stored high score also counts
        // as a new record.
        if (GameManager._GameManager.distanceAchived >= PlayerPrefs.GetInt("highScore"))
            GameManager._GameManager.NewRecord();
        PlayerPrefs.SetInt("GunIndex", GameManager._GameManager.equipGun);
        // Maps the gun to a pool and an effect index: pool 0 pairs with fireShowEff, pool 1 with
        // FireFly and pool 2 with FireBound. Example: gun 5 sets pool 2 and FireBound 1. Values
        // outside 0 to 8 leave every index as it was.
        if (PlayerPrefs.GetInt("GunIndex") == 0)
        {

            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 0;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 1)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 0;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 2)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 1;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 3)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 2;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 4)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 1;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 5)
        {
            ObjectPoolingTest.instance.index = 2;
            FireBound.fireBoundIndex = 1;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 6)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 2;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 7)
        {
            ObjectPoolingTest.instance.index = 2;
            FireBound.fireBoundIndex = 0;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 8)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 2;
        }
        // Hiding the renderer and turning off physics freeze the player out of sight while the
        // spawned body plays the death.
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.GetComponent<Rigidbody2D>().simulated = false;
        // Places obj at 30% of the screen width and 70% of the screen height, converted to world
        // space. Example: on a 1000 by 500 screen, that is pixel (300, 350).
        GameManager._GameManager.obj.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * 0.3f, 0)).x, Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height * 0.7f)).y);
        StartCoroutine(Wait());
    }

    /// <summary>
    /// Uses real time, so the delay still passes if time is scaled.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSecondsRealtime(1.5f);
        GameManager._GameManager.hideAfterDie.SetActive(false);
        deadPanel.SetActive(true);
        // The renderer is turned back on before the object is deactivated, so it is visible again
        // if the object is re-enabled later.
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        gameObject.SetActive(false);
        // Still runs after the object is deactivated, because no yield follows.
        Time.timeScale = 0;
    }

    public void OutScreenDie()
    {
        UIManager._UIManager.SetYouRan(GameManager._GameManager.distanceAchived);
        UIManager._UIManager.SetYouKill(GameManager._GameManager.killNumber);

        // Deactivates obj before moving it, and no renderer or physics toggling is needed here.
        GameManager._GameManager.obj.SetActive(false);
        GameManager._GameManager.obj.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * 0.3f, 0)).x, Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height * 0.7f)).y);

        // Shown without a delay, since the caller has already paused time.
        deadPanel.SetActive(true);

        GameManager._GameManager.jumpBtn.SetActive(false);
        GameManager._GameManager.fireBtn.SetActive(false);

        if (GameManager._GameManager.distanceAchived >= PlayerPrefs.GetInt("highScore"))
            GameManager._GameManager.NewRecord();
        // Same gun-to-index mapping as in DieNm.
        PlayerPrefs.SetInt("GunIndex", GameManager._GameManager.equipGun);
        if (PlayerPrefs.GetInt("GunIndex") == 0)
        {
            
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 0;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 1)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 0;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 2)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 1;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 3)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 2;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 4)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 1;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 5)
        {
            ObjectPoolingTest.instance.index = 2;
            FireBound.fireBoundIndex = 1;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 6)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 2;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 7)
        {
            ObjectPoolingTest.instance.index = 2;
            FireBound.fireBoundIndex = 0;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 8)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 2;
        }

    }
}
