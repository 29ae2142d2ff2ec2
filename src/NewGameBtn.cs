using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swaps one menu object for another when check is set from outside, then clears check so the swap
/// runs once.
/// </summary>
public class NewGameBtn : MonoBehaviour {
    public GameObject newGame;
    public GameObject newGame1;
    public bool check;
    // Use this for initialization
    void Start () {
        newGame.SetActive(true);
        newGame1.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(check)
        {
            check = false;
            newGame.SetActive(false);
            newGame1.SetActive(true);
        }
	}
}
