/*
 * Shows the sprite from mapBlock chosen by Demo.indexMap1, reassigning it only when that index
 * changes.
 */
using UnityEngine;

public class MapSprite : MonoBehaviour
{
    public SpriteRenderer spr;
    public Sprite[] mapBlock;
    /// <summary>
    /// Starts at -1 so any non-negative index differs on the first frame.
    /// </summary>
    private int index = -1;

    // Update is called once per frame
    void Update()
    {
        if (Demo.indexMap1 != index)
        {
            index = Demo.indexMap1;
            spr.sprite = mapBlock[Demo.indexMap1];
        }
    }
}
