using UnityEngine;

public class CoinBN : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        // Removed 15 world units left of the screen's left edge.
        if (transform.position.x < Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).x - 15)
        {
            gameObject.SetActive(false);
        }
    }
}
