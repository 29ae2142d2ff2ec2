/*
 * Hides this object at spawn if anything on the Zombie layer lies within 5 units. The check runs
 * in both Awake and OnEnable, so pooled reactivations are tested too. It also hides the object
 * when its trigger meets an object tagged Coin, Mep, block or block1.
 */
using UnityEngine;

public class FireBall : MonoBehaviour
{
    void Awake()
    {
        if (Physics2D.OverlapCircle(transform.position, 5, LayerMask.GetMask("Zombie")))
        {
            gameObject.SetActive(false);
        }
    }
    void OnEnable()
    {
        if (Physics2D.OverlapCircle(transform.position, 5, LayerMask.GetMask("Zombie")))
        {
            gameObject.SetActive(false);
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        // Other tags pass through and leave the object active.
        if (col.tag == "Coin")
        {
            gameObject.SetActive(false);
        }
        else if (col.tag == "Mep")
        {
            gameObject.SetActive(false);
        }

        else if (col.tag == "block")
        {
            gameObject.SetActive(false);
        }
        else if (col.tag == "block1")
        {
            gameObject.SetActive(false);
        }
    }
}
