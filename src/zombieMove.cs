using UnityEngine;

/// <summary>
/// Moves left toward the player, closing on the player's height, and hides once 10 world units
/// past the left edge of the screen.
/// </summary>
public class zombieMove : MonoBehaviour
{
    public float speed;

    void Update()
    {
        float step = speed * Time.deltaTime;
        float dy = PlayerMover.playerMove.transform.position.y - transform.position.y;
        transform.position += new Vector3(-step, Mathf.Clamp(dy, -step, step), 0);
        if (transform.position.x < Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).x - 10)
        {
            gameObject.SetActive(false);
        }
    }
}
