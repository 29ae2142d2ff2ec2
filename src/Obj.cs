/*
 * Destroys its own block once it lies more than 40 world units left of the screen's left edge.
 * mapbloc points at the last Obj to run Awake.
 */
using UnityEngine;

public class Obj : MonoBehaviour {
    public static Obj mapbloc;
    public int mapBlockIndex;
    private void Awake()
    {
        mapbloc = this;
    }

    // Update is called once per frame
    void Update () {
		if(transform.position.x < Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).x - 40)
        {
            DestroyImmediate(this.gameObject, true);
        }
	}
}
