/*
 * Tracks the best distance: it loads highScore from PlayerPrefs and saves whenever GameManager's
 * distanceAchived passes it. It also turns on ChangeMapEff every 34.5 seconds. scoreMan is set in
 * Start, so it is null for code running in Awake.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager scoreMan;
    [HideInInspector]
    public int score = 0;
    [HideInInspector]
    public int coin;
    public GameObject ChangeMapEff;
    public GameObject newRecode;
    public GameObject obj;
    bool check;
    // Use this for initialization
    void Start()
    {
        scoreMan = this;
        score = PlayerPrefs.GetInt("highScore");
        InvokeRepeating("Change1", 34.5f, 34.5f);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager._GameManager.distanceAchived > score)
        {
            score = GameManager._GameManager.distanceAchived;
            // Saves on every frame in which the distance keeps rising.
            saveHighScore(score);
        }
    }

    public void saveHighScore(int highScore)
    {
        PlayerPrefs.SetInt("highScore", highScore);
        PlayerPrefs.Save();
    }
    public void Change1()
    {
        ChangeMapEff.SetActive(true);
    }
}
