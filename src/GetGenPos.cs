/*
 * A spawn marker that falls until it collides and then releases a zombie at that spot. It hides
 * itself instead if it drops below the bottom of the screen first.
 */
using UnityEngine;

public class GetGenPos : MonoBehaviour
{
    public GameObject Zombie;
    private GameObject obj;

    private void Awake()
    {
        // Only one zombie is instantiated per marker, so each landing moves that same zombie to
        // the new spot.
        obj = Instantiate(Zombie, transform.position, transform.rotation);
        obj.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The bottom edge is the world y of screen pixel row 0.
        if (transform.position.y < Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).y) { gameObject.SetActive(false); };
    }
    public void OnCollisionEnter2D()
    {
        {
            // Any collision triggers this, whatever the other object is.
            obj.SetActive(true);
            obj.transform.position = gameObject.transform.position;
            gameObject.SetActive(false);
        }
    }
}
