/*
 * A popup that shows the stored totalKill value when it starts. Its Ok button plays the exit
 * animation. Exit restores the MoreCoin panel's current and need objects, hides its added object
 * and hides the popup itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUp : MonoBehaviour
{

    public Text curretnHave;
    public Text need;
    public Text added;
    public static PopUp thisPopUp;
    public Animator anim;
    public GameObject FreeGold;
    void Awake()
    {
        // The static reference always points to the most recently awakened popup.
        thisPopUp = this;
    }
    void Start()
    { curretnHave.text = PlayerPrefs.GetInt("totalKill").ToString(); }

    public void Ok()
    {
        anim.Play("PopUpExit");
    }
    public void Exit()
    {
        if (!MoreCoin.moreCoin.current.activeInHierarchy) { MoreCoin.moreCoin.current.SetActive(true); }
        if (!MoreCoin.moreCoin.need.activeInHierarchy) { MoreCoin.moreCoin.need.SetActive(true); }
        if (MoreCoin.moreCoin.added.activeInHierarchy) { MoreCoin.moreCoin.added.SetActive(false); }
        gameObject.SetActive(false);
    }
    public void FreeGoldBtn()
    {
        // The popup hides right after requesting the reward video and does not wait for the
        // result.
        AdsControl.Instance.ShowRewardVideo();
        gameObject.SetActive(false);
    }
}
