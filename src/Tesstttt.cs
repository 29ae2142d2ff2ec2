/*
 * Starts the assigned 2D body moving right at six units per second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Tesstttt : MonoBehaviour
{
    /// <summary>
    /// Awake fails if this is left unassigned.
    /// </summary>
    public Rigidbody2D rb;
    void Awake()
    {
        rb.velocity = new Vector2(6f, 0f);
    }
}
