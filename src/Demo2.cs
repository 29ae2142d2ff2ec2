using UnityEngine;

public class Demo2 : MonoBehaviour
{
    Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    public void CaiGi()
    {
        // Disabling the Animator freezes the current pose; needs Start to have run first.
        anim.enabled = false;
    }
}
