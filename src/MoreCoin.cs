/*
 * Runs a shop panel that trades kills for coins. Both balances live in PlayerPrefs under
 * "totalKill" and "coinAchived", and the Text fields mirror them. Each BuyN method reads its price
 * and reward from the matching entries of exchangeValue and exchanged, then uses the shared PopUp
 * instance to show either the amount added or the shortfall. The other methods move between menu
 * panels or start GamePlay loading.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class MoreCoin : MonoBehaviour {
    public Text coin;
    public Text totalKill;
    AsyncOperation ao;
    public GameObject Loadingscreen;
    public GameObject shop;
    public GameObject morecoin;
    public GameObject popUp;
    public GameObject current;
    public GameObject need;
    public GameObject added;
    /// <summary>
    /// Set in Awake, so the instance that awakes last is the one other code reaches.
    /// </summary>
    public static MoreCoin moreCoin;
    public GameObject FreeGold;
    public Text[] exchangeValue = new Text[3];
    public Text[] exchanged = new Text[3];
    private void Awake()
    {
        moreCoin = this;
    }
    /// <summary>
    /// Both pop-up parts start hidden, and the Buy methods turn them on.
    /// </summary>
    void Start () {
        coin.text = PlayerPrefs.GetInt("coinAchived").ToString();
        totalKill.text = PlayerPrefs.GetInt("totalKill").ToString();
        popUp.SetActive(false);
        added.SetActive(false);
    }
	/// <summary>
	/// Rereads the coin balance every frame so that changes made by other code appear on screen.
	/// </summary>
	void Update()
    {
        coin.text = PlayerPrefs.GetInt("coinAchived").ToString();
    }
    /// <summary>
    /// Buys with the first price and reward. Example: with 120 kills, a price text of "100" and a
    /// reward text of "50", kills drop to 20 and coins rise by 50. With only 80 kills, nothing
    /// changes and the pop-up shows 80 against 100.
    /// </summary>
    public void Buy1()
    {
        // Prices are parsed from the UI text at each purchase, so non-numeric text makes int.Parse
        // throw.
        if(PlayerPrefs.GetInt("totalKill") >= int.Parse(exchangeValue[0].text))
        {
            popUp.SetActive(true);
            added.SetActive(true);
            PopUp.thisPopUp.added.text = exchanged[0].text;
            current.SetActive(false);
            need.SetActive(false);
            PopUp.thisPopUp.anim.Play("PopUp");
            // The kill count is written back before the labels are refreshed, so each label shows
            // the saved value.
            PlayerPrefs.SetInt("totalKill", PlayerPrefs.GetInt("totalKill") - int.Parse(exchangeValue[0].text));
            totalKill.text = PlayerPrefs.GetInt("totalKill").ToString();
            PlayerPrefs.SetInt("coinAchived", PlayerPrefs.GetInt("coinAchived") + int.Parse(exchanged[0].text));
            coin.text = PlayerPrefs.GetInt("coinAchived").ToString();
            PopUp.thisPopUp.anim.Play("PopUp");
        }
        else
        {
            // Failure path: the pop-up shows what the player has and what this offer needs, and
            // neither balance changes.
            popUp.SetActive(true);
            PopUp.thisPopUp.curretnHave.text = PlayerPrefs.GetInt("totalKill").ToString();
            PopUp.thisPopUp.need.text = exchangeValue[0].text;
            PopUp.thisPopUp.anim.Play("PopUp");
        }
        
    }
    /// <summary>
    /// Same steps as Buy1, using the second price and reward.
    /// </summary>
    public void Buy2()
    {
        if (PlayerPrefs.GetInt("totalKill") >= int.Parse(exchangeValue[1].text))
        {
            popUp.SetActive(true);
            added.SetActive(true);
            PopUp.thisPopUp.added.text = exchanged[1].text;
            current.SetActive(false);
            need.SetActive(false);
            PopUp.thisPopUp.anim.Play("PopUp");
            PlayerPrefs.SetInt("totalKill", PlayerPrefs.GetInt("totalKill") - int.Parse(exchangeValue[1].text));
            totalKill.text = PlayerPrefs.GetInt("totalKill").ToString();
            PlayerPrefs.SetInt("coinAchived", PlayerPrefs.GetInt("coinAchived") + int.Parse(exchanged[1].text));
            coin.text = PlayerPrefs.GetInt("coinAchived").ToString();
            PopUp.thisPopUp.anim.Play("PopUp");
        }
        else
        {
            popUp.SetActive(true);
            PopUp.thisPopUp.curretnHave.text = PlayerPrefs.GetInt("totalKill").ToString();
            PopUp.thisPopUp.need.text = exchangeValue[1].text;
            PopUp.thisPopUp.anim.Play("PopUp");
        }
    }
    /// <summary>
    /// Same steps as Buy1, using the third price and reward.
    /// </summary>
    public void Buy3()
    {
        if (PlayerPrefs.GetInt("totalKill") >= int.Parse(exchangeValue[2].text))
        {
            popUp.SetActive(true);
            added.SetActive(true);
            PopUp.thisPopUp.added.text = exchanged[2].text;
            current.SetActive(false);
            need.SetActive(false);
            PopUp.thisPopUp.anim.Play("PopUp");
            PlayerPrefs.SetInt("totalKill", PlayerPrefs.GetInt("totalKill") - int.Parse(exchangeValue[2].text));
            totalKill.text = PlayerPrefs.GetInt("totalKill").ToString();
            PlayerPrefs.SetInt("coinAchived", PlayerPrefs.GetInt("coinAchived") + int.Parse(exchanged[2].text));
            coin.text = PlayerPrefs.GetInt("coinAchived").ToString();
            PopUp.thisPopUp.anim.Play("PopUp");
        }
        else
        {
            popUp.SetActive(true);
            PopUp.thisPopUp.curretnHave.text = PlayerPrefs.GetInt("totalKill").ToString();
            PopUp.thisPopUp.need.text = exchangeValue[2].text;
            PopUp.thisPopUp.anim.Play("PopUp");
        }
    }
    /// <summary>
    /// Returns to the main menu's shop canvas and hides this panel.
    /// </summary>
    public void Back()
    {
        gameObject.SetActive(false);
        MenuManager.menuMan.ShopCanvas.SetActive(true);
    }
    /// <summary>
    /// Gameplay counterpart of Back, which reopens GameManager's shop canvas.
    /// </summary>
    public void BackInGP()
    {
        gameObject.SetActive(false);
        GameManager._GameManager.ShopCanvas.SetActive(true);
    }
    public void Play()
    {
        gameObject.SetActive(false);
        ShopManager.shop.Play();
    }
    /// <summary>
    /// Clears the showqc flag, then loads through LoadLevel1's instance rather than this class's
    /// own loader, so that object's loading screen is the one shown.
    /// </summary>
    public void PlayFromMenu()
    {
        PlayerPrefs.SetInt("showqc", 0);
        LoadLevel1.loadllevel.Selectlevel();
    }
    public void Selectlevel()
    {
        LoadGamePlay();
    }
    public void LoadGamePlay()
    {
        Loadingscreen.SetActive(true);
        StartCoroutine(LoadlevelwithSLiderBar());
    }
    /// <summary>
    /// Uses the same hold-then-activate loading as LoadLevel1, but checks for progress of at least
    /// 0.9 and waits 0.4 seconds before switching.
    /// </summary>
    IEnumerator LoadlevelwithSLiderBar()
    {

        ao = SceneManager.LoadSceneAsync("GamePlay");
        ao.allowSceneActivation = false;
        while (!ao.isDone)
        {
            if (ao.progress >= 0.9f)
            {
                yield return new WaitForSeconds(0.4f);
                ao.allowSceneActivation = true;
            }
            yield return null;
        }
    }
    /// <summary>
    /// Shows the free-gold panel, and BackGP hides it again.
    /// </summary>
    public void FreeGoldGP()
    {
        FreeGold.SetActive(true);
    }
    public void BackGP()
    {
        FreeGold.SetActive(false);
    }
}
