/*
 * Slides a death sprite sideways for one second. Start picks the sprite from PlayerDie.dieSprite
 * that matches the current player, and Update moves it along x by speed units per second until the
 * timer reaches 1.
 */
using UnityEngine;

public class DeadScipt : MonoBehaviour
{
    public float speed;
    float timer;
    // Use this for initialization
    void Start()
    {
        timer = 0;

        // Any whichPlayer value other than 0 or 1 keeps the renderer's existing sprite.
        if (PlayerMover.playerMove.whichPlayer == 0)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = PlayerDie.die.dieSprite[0];
        }
        else if (PlayerMover.playerMove.whichPlayer == 1)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = PlayerDie.die.dieSprite[1];
        }

    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        transform.position += new Vector3(speed * Time.deltaTime, 0, 0);
        // Example: with a speed of 4 it travels about 4 units and then stops, while the timer
        // keeps counting.
        if (timer >= 1)
        {
            speed = 0;
        }

    }
}
