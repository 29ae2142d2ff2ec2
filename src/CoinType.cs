/*
 * Awake picks one of the first three coin entries at random, and Start activates only that entry
 * while deactivating every other one.
 */
using UnityEngine;

public class CoinType : MonoBehaviour
{
    public GameObject[] coin;
    private int cointype;
    // Use this for initialization
    void Awake()
    {
        cointype = Random.Range(0, 3);
    }
    void Start()
    {
        for (int i = 0; i < coin.Length; i++)
        {
            if (i == cointype)
            {
                coin[i].SetActive(true);
            }
            else
            {
                coin[i].SetActive(false);
            }
        }  
    }
}
