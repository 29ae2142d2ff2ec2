using UnityEngine;

public class Move_lop1 : MonoBehaviour {

    // Use this for initialization
    public float speed;
    Renderer MyRenderer;
	void Start () {
        MyRenderer = GetComponent<Renderer>();
    }
	
	// Update is called once per frame
	void Update () {
        // The offset wraps into 0..1 so the texture scrolls endlessly. Using sharedMaterial
        // changes every renderer that shares this material.
        float offset = Mathf.Repeat(Time.time * speed, 1);
        MyRenderer.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(offset, 0));
    }
}
