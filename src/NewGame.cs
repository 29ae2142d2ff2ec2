/*
 * Runs the character and mode selection screen. Start restores the saved choices from PlayerPrefs
 * by calling the same select methods the buttons use. Each select method saves its choice at once,
 * highlights the chosen button and dims the other. Play stores the entry flags and moves on to the
 * Shop scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NewGame : MonoBehaviour {
    int playerSelected;
    int modeSelect;
    public Button selectBoy;
    public Button selectGirl;
    public Button slectNormal;
    public Button selectBoss;
    public Image boyBtn;
    public Image girlBtn;
    public Image normalBtn;
    public Image bossBtn;
    public Image BackGround;
    public Sprite[] boy = new Sprite[2];
    public Sprite[] girl = new Sprite[2];
    public Sprite[] normal = new Sprite[2];
    public Sprite[] boss = new Sprite[2];
    public Sprite[] bg = new Sprite[2];

    // Use this for initialization
    void Start () {
		// A missing key reads as 0, so a first launch starts with the boy and normal mode. Values
		// other than 0 or 1 leave the buttons as they are in the scene.
		if(PlayerPrefs.GetInt("SelectedPlayer") == 0)
        {
            print("Boy");
            BoySelect();
        }
        else if(PlayerPrefs.GetInt("SelectedPlayer") == 1)
        {
            GirlSelect();
        }
        if(PlayerPrefs.GetInt("ModeSelected") == 0)
        {
            NormalMode();
        }
        else if(PlayerPrefs.GetInt("ModeSelected") == 1)
        {
            BossMode();
        }
	}
	/// <summary>
	/// The chosen button gets sprite index 0 and is scaled to 1.5, and the other button gets index
	/// 1 at normal scale. Saving right away keeps the choice even if the scene is left without
	/// pressing Play.
	/// </summary>
	public void BoySelect()
    {
        PlayerPrefs.SetInt("SelectedPlayer", 0);
        PlayerPrefs.Save();
        boyBtn.sprite = boy[0];
        selectBoy.transform.localScale = new Vector3(1.5f, 1.5f, 0);
        selectGirl.transform.localScale = new Vector3(1, 1, 1);
        girlBtn.sprite = girl[1];
    }
    public void GirlSelect()
    {
        PlayerPrefs.SetInt("SelectedPlayer", 1);
        PlayerPrefs.Save();
        boyBtn.sprite = boy[1];
        selectBoy.transform.localScale = new Vector3(1, 1, 1);
        selectGirl.transform.localScale = new Vector3(1.5f, 1.5f, 0);
        girlBtn.sprite = girl[0];
    }
    /// <summary>
    /// Same highlighting pattern as the character buttons, and the background also changes to match
    /// the mode.
    /// </summary>
    public void NormalMode()
    {
        modeSelect = 0;
        PlayerPrefs.SetInt("ModeSelected", modeSelect);
        PlayerPrefs.Save();
        normalBtn.sprite = normal[0];
        slectNormal.transform.localScale = new Vector3(1.5f, 1.5f, 1);
        selectBoss.transform.localScale = new Vector3(1f, 1f, 1);
        bossBtn.sprite = boss[1];
        BackGround.sprite = bg[0];
    }
    public void BossMode()
    {
        modeSelect = 1;
        PlayerPrefs.SetInt("ModeSelected", modeSelect);
        PlayerPrefs.Save();
        normalBtn.sprite = normal[1];
        slectNormal.transform.localScale = new Vector3(1f, 1f, 1);
        selectBoss.transform.localScale = new Vector3(1.5f, 1.5f, 1);
        bossBtn.sprite = boss[0];
        BackGround.sprite = bg[1];
    }
    /// <summary>
    /// LoadingScene reads enterexit 0 as a request to load GamePlay. This method itself goes to the
    /// Shop scene.
    /// </summary>
    public void Play()
    {
        PlayerPrefs.SetInt("enterexit", 0);
        PlayerPrefs.SetInt("showqc", 0);
        Application.LoadLevel("Shop");

    }
    /// <summary>
    /// Swaps the menu panels back without reloading the scene.
    /// </summary>
    public void Back()
    {
        MenuManager.menuMan.mainMenu.SetActive(true);
        MenuManager.menuMan.newGameMenu.SetActive(false);
    }
}
