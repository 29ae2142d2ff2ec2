/*
 * Destroys the GameObject it sits on as soon as DestroyEffect is called.
 */
using UnityEngine;

public class DieEffect : MonoBehaviour
{

    public void DestroyEffect()
    {
        Destroy(gameObject);
    }
}
