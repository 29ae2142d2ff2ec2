/*
 * Shows the loading screen as soon as the object wakes and loads the NewGame scene in the
 * background. The new scene is held back until loading reaches 0.9, then activated half a second
 * later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class Start : MonoBehaviour {
    AsyncOperation ao;
    public GameObject Loadingscreen;
    // Use this for initialization
    void Awake()
    {
        Loadingscreen.SetActive(true);
        StartCoroutine(LoadlevelwithSLiderBar());
    }

    IEnumerator LoadlevelwithSLiderBar()
    {

        ao = SceneManager.LoadSceneAsync("NewGame");
        ao.allowSceneActivation = false;
        while (!ao.isDone)
        {
            if (ao.progress == 0.9f)
            {
                yield return new WaitForSeconds(0.5f);
                ao.allowSceneActivation = true;

            }
            yield return null;
        }
    }
}
