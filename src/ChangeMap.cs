/*
 * Runs the map-change transition: it pauses play, clears hazards, then switches the map and
 * weather and resumes. DiaBay shows the flash object and plays a sound. Toan runs only while lives
 * remain: it lowers obj3's canvas layer, hides camera layer 10, deactivates enemies, sets
 * Time.timeScale to 0 and shows the transparent panel. ChangeFinish picks the next Demo.indexMap1,
 * sets rain or snow, restores the mask, canvas layer and panel, and deactivates this object. The
 * two methods share state only through the GameManager and Demo statics, so ChangeFinish must
 * follow Toan to undo its pause and mask.
 */
using UnityEngine;

public class ChangeMap : MonoBehaviour {
    public static ChangeMap changeMap;
    public GameObject flash;
    int randomValue;

    private void Awake()
    {
        // The flash is found by child name under GameManager's obj, so GameManager._GameManager
        // must already be set when this Awake runs.
        flash = GameManager._GameManager.obj.transform.Find("flash_1_0").gameObject;
        flash.SetActive(false);
    }

    public void DiaBay()
    {
        flash.SetActive(true);
        AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[9]);
    }

    public void Toan()
    {
        if (GameManager._GameManager.life != 0)
        {
            GameManager._GameManager.obj3.GetComponent<Canvas>().sortingLayerName = "Default";
            //off mask
            Camera.main.GetComponent<Camera>().cullingMask = -1025;

            // If obj is within 0.15 units of a collider on layer Mep1, it is shifted 7 units right
            // and 2.3 up before the pause.
            if (Physics2D.OverlapCircle(GameManager._GameManager.obj.transform.position, 0.15f, LayerMask.GetMask("Mep1")))
            {
                GameManager._GameManager.obj.transform.position = new Vector2(GameManager._GameManager.obj.transform.position.x + 7, GameManager._GameManager.obj.transform.position.y + 2.3f);
            }


            // Scans every Transform in the scene and deactivates any object carrying zombieMove,
            // CauLua1, Skipe or Bird, so none of them are present when play resumes.
            Transform[] listTransformGeneral = (Transform[])FindObjectsOfType(typeof(Transform));
            foreach (Transform transformObj in listTransformGeneral)
            {
                if(transformObj.GetComponent<zombieMove>() != null | transformObj.GetComponent<CauLua1>() != null | transformObj.GetComponent<Skipe>() != null | transformObj.GetComponent<Bird>() != null)
                {
                    transformObj.gameObject.SetActive(false);
                }
            }
            Time.timeScale = 0;
            GameManager._GameManager.transparentPanel.SetActive(true);
        }
    }
    public void ChangeFinish()
    {
        //effect change map
        flash.SetActive(false);
        
        //change map
        randomValue = Random.RandomRange(0, 5);
        // The draw is 0 to 4. On a match with the current map, one more draw is taken and used as
        // is.
        if(randomValue == Demo.indexMap1)
        {
            randomValue = Random.Range(0, 5);
            Demo.indexMap1 = randomValue;
        }
        else
        {
            Demo.indexMap1 = randomValue;
        }
        //if change map != map space
        int weather = Random.Range(0, 2);
        // Weather is 0 or 1. Map 3 gets snow or clear skies; every other map gets rain or clear
        // skies, with snow switched off.
        if (Demo.indexMap1 != 3)
        {
            if (weather == 0)
            {
                Demo.mapDemo.rain.SetActive(true);
                Demo.mapDemo.snow.SetActive(false);
                Demo.mapDemo.rainPar.Play();
            }
            else if (weather == 1)
            {
                Demo.mapDemo.rain.SetActive(false);
            }
            Demo.mapDemo.snow.SetActive(false);
        }
        else if (Demo.indexMap1 == 3)
        {
            //snow
            if (weather == 0)
            {
                Demo.mapDemo.snow.SetActive(true);
                Demo.mapDemo.rain.SetActive(false);
                Demo.mapDemo.snowPar.Play();
            }
            //custom
            else if (weather == 1)
            {
                Demo.mapDemo.snow.SetActive(false);
                Demo.mapDemo.rain.SetActive(false);
            }
        }

        //on back mask
        Camera.main.GetComponent<Camera>().cullingMask = -1;
        
        GameManager._GameManager.obj3.GetComponent<Canvas>().sortingLayerName = "Canvas";
        GameManager._GameManager.transparentPanel.SetActive(false);
        this.gameObject.SetActive(false);
        // With no lives left the game stays paused and the dead panel shows, instead of resuming
        // at timeScale 1.
        if (GameManager._GameManager.life == 0)
        {
            GameManager._GameManager.hideAfterDie.SetActive(false);
            GameManager._GameManager.deadPdanel.SetActive(true);
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
}
