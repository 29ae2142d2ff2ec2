/*
 * Shows a shot count on a text mesh, starting at 35. SetGunValue changes only the text, never
 * ShotTime.
 */
using UnityEngine;

public class GunTime : MonoBehaviour
{
    public TextMesh txtMesh;
    public int ShotTime;
    public static GunTime thisGuntime;
    public Animator anim;
    private void Awake()
    {
        anim.enabled = false;
        thisGuntime = this;
        ShotTime = 35;
        txtMesh.text = ShotTime.ToString();
    }
    public void SetGunValue(int value) 
    {
        txtMesh.text = value.ToString();
    }
}
