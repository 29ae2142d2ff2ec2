using UnityEngine;

/// <summary>
/// Moves left toward the player and hides once 10 world units past the left edge of the screen.
/// </summary>
public class zombieMove : MonoBehaviour
{
    public float speed;

    void Update()
    {
        transform.position += new Vector3(-speed * Time.deltaTime, 0, 0);
        if (transform.position.x < Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).x - 10)
        {
            gameObject.SetActive(false);
        }
    }
}
