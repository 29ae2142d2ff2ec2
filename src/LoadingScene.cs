/*
 * After a half-second pause, loads GamePlay when the stored enterexit flag is 0 and NewGame when
 * it is 1. Any other value loads nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour {
    // Use this for initialization
    void Start () {
        StartCoroutine(load());
    }
	
	IEnumerator load () {
        yield return new WaitForSeconds(0.5f);
        if(PlayerPrefs.GetInt("enterexit")==0)
        {
            Application.LoadLevel("GamePlay");
        }
        else if (PlayerPrefs.GetInt("enterexit") == 1)
        {
            Application.LoadLevel("NewGame");
        }
    }
}
