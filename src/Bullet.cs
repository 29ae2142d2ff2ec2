/*
 * Attaches a single public integer field, index, to its game object.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public int index;
}
