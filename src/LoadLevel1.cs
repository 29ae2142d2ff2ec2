/*
 * Loads the GamePlay scene behind a loading screen. Selectlevel shows the screen and starts a
 * coroutine that loads the scene in the background with activation held back. Half a second after
 * loading is ready, the coroutine lets the scene switch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadLevel1 : MonoBehaviour {
    AsyncOperation ao;
    public GameObject Loadingscreen;
    public static LoadLevel1 loadllevel;
    private void Awake()
    {
        loadllevel = this;
    }
    public void Selectlevel()
    {
        LoadGamePlay();
    }
    public void LoadGamePlay()
    {
        Loadingscreen.SetActive(true);
        StartCoroutine(LoadlevelwithSLiderBar());
    }
    IEnumerator LoadlevelwithSLiderBar()
    {

        ao = SceneManager.LoadSceneAsync("GamePlay");
        ao.allowSceneActivation = false;
        while (!ao.isDone)
        {
            // While activation is held back, Unity stops progress at 0.9, so this is the point
            // where the scene is ready to switch.
            if (ao.progress == 0.9f)
            {
                yield return new WaitForSeconds(0.5f);
                ao.allowSceneActivation = true;

            }
            yield return null;
        }
    }
}
