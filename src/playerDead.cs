/*
 * Sets the dead body's sprite in Awake from the saved character choice, so it is right before the
 * first frame. Start then pushes the body right at 6 units per second and destroys it after two
 * seconds.
 */
using UnityEngine;

public class playerDead : MonoBehaviour
{
    Rigidbody2D deadBdy;
    public Sprite[] dead = new Sprite[2];
    // Use this for initialization
    void Awake()
    {
        if (PlayerPrefs.GetInt("SelectedPlayer") == 0)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = dead[0];
        }
        else if (PlayerPrefs.GetInt("SelectedPlayer") == 1)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = dead[1];
        }
    }
    void Start()
    {
        deadBdy = GetComponent<Rigidbody2D>();
        deadBdy.velocity = new Vector2(6, 0);
        Destroy(gameObject, 2f);
    }
}
