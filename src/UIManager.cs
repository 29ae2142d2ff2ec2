/*
 * Writes game counters into UI Text fields and fills zero with leading zeros for the achived text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public static UIManager _UIManager;

    public Text distanceAchivedTxt;
    public Text youKillTxt;
    public Text youRanTxt;
    public Text coinAchive;
    public Text achived;
    public Text zero;
    public int temp;
    void Awake()
    {
        _UIManager = this;
    }

    private void Update()
    {
        // Rebuilds only when the length changes: length 1 gives "00", length 2 gives "0", and 3 or
        // more gives empty. temp starts at 0, so an empty achived text never triggers it.
        if (temp != achived.text.Length)
        {
            temp = achived.text.Length;
            zero.text = string.Empty;
            for (int i = 0; i < (3 - temp); i++)
                zero.text += "0";
        }
    }

    public void SetDistanceAchived( int value )
    {
        distanceAchivedTxt.text = value.ToString();
    }
    public void SetYouKill(int value)
    {
        youKillTxt.text = value.ToString();
    }
    public void SetYouRan(int value)
    {
        youRanTxt.text = value.ToString(); 
    }
    public void SetConAchived(int value)
    {
        coinAchive.text = value.ToString() ;
    }
}
