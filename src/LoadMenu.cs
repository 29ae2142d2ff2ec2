/*
 * Selectlevel shows Loadingscreen and starts a coroutine that loads build index 0 in the
 * background. Activation is held back until loading reaches 0.9, then the scene switches after
 * half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadMenu : MonoBehaviour {

    public GameObject Loadingscreen;

    AsyncOperation ao;

    public void Selectlevel()
    {
        LoadNewGameMenu();
    }
    void LoadNewGameMenu()
    {
        Loadingscreen.SetActive(true);
        StartCoroutine(LoadlevelwithSLiderBar());
    }
    IEnumerator LoadlevelwithSLiderBar()
    {
        print("StartLoad");
        ao = SceneManager.LoadSceneAsync(0);
        ao.allowSceneActivation = false;
        while(!ao.isDone)
        {
            // With allowSceneActivation false, progress stops at 0.9, which marks loading as done.
            // The 0.5 s wait counts scaled time.
            if (ao.progress == 0.9f)
            {
                yield return new WaitForSeconds(0.5f);
                ao.allowSceneActivation = true;
            }
            yield return null;
        }

    }
}
