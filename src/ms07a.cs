/*
 * Handles a weapon whose look follows whether the player is grounded and which removes enemies it
 * touches. Start publishes the instance as thisMs07, so GunTimeSecond can disable its collider,
 * and shows the countdown object. While the player is airborne, the animator stops on the static
 * sprite img and eff is hidden.
 */
using UnityEngine;

public class ms07a : MonoBehaviour
{
    public Animator anim;
    public SpriteRenderer spr;
    public Sprite img;
    public GameObject eff;
    public Collider2D col;
    public static ms07a thisMs07;
    // Start is called before the first frame update
    void Start()
    {
        thisMs07 = this;
        anim.enabled = true;
        GameManager._GameManager.objCountDown.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (!PlayerMover.playerMove.isGround)
        {

            anim.enabled = false;
            spr.sprite = img;
            eff.SetActive(false);
        }
        else
        {
            anim.enabled = true;
            eff.SetActive(true);
        }
        }
	/// <summary>
	/// OnTriggerEnter2D is called when the Collider2D other enters the trigger (2D physics only).
	/// </summary>
	/// <param name="other">The other Collider2D involved in this collision.</param>
	void OnTriggerEnter2D(Collider2D col)
	{
		// Inside this method col is the trigger parameter, not the collider field.
		if(col.tag == "enemy")
		{
            if(col.gameObject.GetComponent<ZombieIndex>().zombieIndex == 1) 
            {
                col.gameObject.SetActive(false);
                ItemGenerate.item.GenBlood(col.gameObject.transform.position);
            }
            else if(col.gameObject.GetComponent<ZombieIndex>().zombieIndex == 2) 
            { 
                col.gameObject.SetActive(false);
                ItemGenerate.item.GenBirdBlood(col.gameObject.transform.position);
            }
            else if(col.gameObject.GetComponent<ZombieIndex>().zombieIndex == 3 || col.gameObject.GetComponent<ZombieIndex>().zombieIndex == 5) 
            {
                // Indices 3 and 5 vanish with no effect, and enemies with any other index are left
                // as they are.
                col.gameObject.SetActive(false);
            }
            else if(col.gameObject.GetComponent<ZombieIndex>().zombieIndex == 4) 
            {
                col.gameObject.SetActive(false);
                // Index 4 spawns its effect 2 units below the enemy, so an enemy at y 3 gives y 1.
                Vector2 pos = new Vector2(col.gameObject.transform.position.x,col.gameObject.transform.position.y - 2);
                ItemGenerate.item.SkipeBroken(pos);
            }
		}
        else if(col.tag == "caulua")
        {
            col.gameObject.SetActive(false);
        }
	}
}
