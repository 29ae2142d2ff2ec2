using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop scene: shows the saved coins and starts GamePlay through the Loading scene.
/// </summary>
public class ShopManager : MonoBehaviour
{
    public static ShopManager instance;
    public static ShopManager shop;
    public Text coinText;

    void Awake()
    {
        instance = this;
        shop = this;
    }

    void Start()
    {
        SetCoinText();
    }

    public void SetCoinText()
    {
        coinText.text = PlayerPrefs.GetInt("coinAchived").ToString();
    }

    public void Play()
    {
        Application.LoadLevel("Loading");
    }
}
