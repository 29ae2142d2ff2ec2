using UnityEngine;

public class Jetpack : MonoBehaviour
{
    public GameObject flare;

    // Start is called before the first frame update
    void Start()
    {
        flare.SetActive(false);
        GameManager._GameManager.objCountDown.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // The flare shows only while airborne; it is checked every frame so it follows landing and
        // takeoff.
        if (PlayerMover.playerMove.isGround == false)
        {
          flare.SetActive(true);
        }
        else
        {
            flare.SetActive(false);
        }
    }
}
