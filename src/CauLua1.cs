/*
 * Hides this object when it awakes or is re-enabled within 5 world units of anything on the Zombie
 * or caulua layers. Its trigger also hides it on touching an object tagged caulua, Coin, Mep,
 * block or block1.
 */
using UnityEngine;

public class CauLua1 : MonoBehaviour
{

    void Awake()
    {
        if (Physics2D.OverlapCircle(transform.position, 5f, LayerMask.GetMask("Zombie")))
		{
			gameObject.SetActive(false);
		}
        if (Physics2D.OverlapCircle(transform.position, 5f, LayerMask.GetMask("caulua")))
		{
			gameObject.SetActive(false);
		}
    }
    private void OnEnable()
	{
		// Resets the tilt to -60 degrees on each reuse before the overlap test.
		transform.rotation = Quaternion.Euler(0, 0, -60);
		if (Physics2D.OverlapCircle(transform.position, 5f, LayerMask.GetMask("Zombie")))
		{
			gameObject.SetActive(false);
		}
		if (Physics2D.OverlapCircle(transform.position, 5f, LayerMask.GetMask("caulua")))
		{
			gameObject.SetActive(false);
		}
	}
	void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "caulua")
        {
            gameObject.SetActive(false);
        }
        else if (col.tag == "Coin")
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
