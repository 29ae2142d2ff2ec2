using UnityEngine;

/// <summary>
/// Blood effect of a killed zombie; the end of its clip sets check and it hides for reuse.
/// </summary>
public class Blood : MonoBehaviour
{
    public bool check;

    void Update()
    {
        if (check)
        {
            check = false;
            gameObject.SetActive(false);
        }
    }
}
