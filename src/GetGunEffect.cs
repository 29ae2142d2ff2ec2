using UnityEngine;

public class GetGunEffect : MonoBehaviour
{
    public GameObject eff;
    // Start is called before the first frame update
    void Start()
    {
        eff.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The static flag is consumed here, so one pickup shows the effect once.
        if (PlayerGetGun.isGet)
        {
            PlayerGetGun.isGet = false;
            eff.SetActive(true);
        }
    }
}
