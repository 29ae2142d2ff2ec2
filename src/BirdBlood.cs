using UnityEngine;

public class BirdBlood : MonoBehaviour
{
    public bool check;
    // Update is called once per frame
    void Update()
    {
	    // Setting check hides the effect on the next Update and clears the flag for reuse.
	    if (check)
	    {
            check = false;
            gameObject.SetActive(false);
	    }
    }
}
