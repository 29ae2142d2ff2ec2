using UnityEngine;

/// <summary>
/// Hides itself one frame after something sets check.
/// </summary>
public class InjuryImg : MonoBehaviour {

    public bool check;

	// Update is called once per frame
	void Update () 
    {
        if (check)
        {
            check = false;
            gameObject.SetActive(false);
        }
	}
}
