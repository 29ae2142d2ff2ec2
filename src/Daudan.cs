/*
 * Launches with velocity (-1, 5) on its first active frame. Once no camera renders its sprite, it
 * clears check and deactivates, so reuse launches it again.
 */
using UnityEngine;

public class Daudan : MonoBehaviour
{
    public Rigidbody2D rb;
    public SpriteRenderer daudanSpr;
    private bool check;
    // Update is called once per frame
    void Update()
    {
        if (!check && gameObject.activeInHierarchy)
        {
            check = true;
            rb.velocity = new Vector2(-1, 5);
            
        }
        if (!daudanSpr.isVisible)
        {
            check = false;
            gameObject.SetActive(false);
        }
    }
}
