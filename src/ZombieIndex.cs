using UnityEngine;

/// <summary>
/// Every enemy carries its kind: 1 zombie, 2 bird, 3 boss bird, 4 spike, 5 boss. A bullet kills it
/// with the same effect as ms07a gives, the equipped gun's hit is shown and the kill is counted and saved.
/// </summary>
public class ZombieIndex : MonoBehaviour
{
    public int zombieIndex;

    void OnTriggerEnter2D(Collider2D col)
    {
        // Spikes break by their own rule in Skipe.
        if (col.tag != "Bullet" || zombieIndex == 4)
        {
            return;
        }
        gameObject.SetActive(false);
        col.gameObject.SetActive(false);
        ItemGenerate.item.GenIceBroken(transform.position);
        if (zombieIndex == 1)
        {
            ItemGenerate.item.GenBlood(transform.position);
        }
        else if (zombieIndex == 2)
        {
            ItemGenerate.item.GenBirdBlood(transform.position);
        }
        else if (zombieIndex == 5)
        {
            GameManager._GameManager.isBossDie = true;
        }
        GameManager._GameManager.killNumber += 1;
        GameManager._UIManager.SetYouKill(GameManager._GameManager.killNumber);
        PlayerPrefs.SetInt("totalKill", PlayerPrefs.GetInt("totalKill") + 1);
    }
}
