using UnityEngine;

/// <summary>
/// Tags a game object with one public integer index, set per instance.
/// </summary>
public class GunIndex : MonoBehaviour
{
    public int index;
}
