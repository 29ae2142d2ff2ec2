/*
 * Plays one of two animations, chosen with equal odds on each enable, and hides itself once more
 * than 10 world units left of the screen's left edge.
 */
using UnityEngine;

public class CayThong : MonoBehaviour
{
    public Animator anim;
    private void OnEnable()
    {
        if (Random.Range(0, 2) == 0)
        {
            anim.Play("cotdien");
        }
        else
        {
            anim.Play("thong");
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (transform.position.x < Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).x - 10)
        {
            gameObject.SetActive(false);
        }
    }

   
}
