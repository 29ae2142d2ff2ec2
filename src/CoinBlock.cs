/*
 * Hides itself once more than 30 world units left of the screen's left edge, and plays sound
 * effect 8 when the player or a protect-tagged object enters.
 */
using UnityEngine;

public class CoinBlock : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (transform.position.x < Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).x - 30)
        {
            gameObject.SetActive(false);
        }
    }

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Player" || col.tag == "protect")
		{
			AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[8]);
		}
	}
}
