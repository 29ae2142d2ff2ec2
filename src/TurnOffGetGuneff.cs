/*
 * Start moves the object to local position (0, 0, 10). CaiGi hides GameManager's transparent
 * panel, resets time scale to 1 and deactivates this object.
 */
using UnityEngine;

public class TurnOffGetGuneff : MonoBehaviour
{
    private Animator anim;
    public bool check;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        transform.localPosition = new Vector3(0f,0f,10f);
    }
    public void CaiGi()
    {
        GameManager._GameManager.transparentPanel.SetActive(false);
        Time.timeScale = 1f;
        gameObject.SetActive(false);
    }
}
