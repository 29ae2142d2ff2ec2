/*
 * A block that takes a random tag and hides itself whenever its collider leaves the main camera's
 * view. It hides at enable time if anything on the Mep layer lies within 3 units. Any Mep-tagged
 * object that enters its trigger is hidden.
 */
using UnityEngine;

public class questionBlock : MonoBehaviour
{
    public Collider2D col;
    private Plane[] planes;
    private GameManager gameManager;
    private int tagValue;

    void OnEnable()
    {
        if (Physics2D.OverlapCircle(transform.position, 3, LayerMask.GetMask("Mep")))
        {
            int a = Random.Range(0, 2);
            gameObject.SetActive(false);

        }
    }
    // Start is called before the first frame update
    void Start()
    {

        // The int range gives 0 to 3: three values give block and one gives block1, a 75/25 split.
        // Start runs once, so the tag stays the same across reactivations.
        tagValue = Random.RandomRange(0, 4);
        if (tagValue == 0 | tagValue == 1 || tagValue == 2) { gameObject.tag = "block"; }
        else if (tagValue == 3) { gameObject.tag = "block1"; }
    }

    // Update is called once per frame
    void Update()
    {

        if (!(ObjInScreen()))
        { gameObject.SetActive(false); };
    }
    bool ObjInScreen()
    {
        // The frustum planes are recalculated every frame so that camera movement is taken into
        // account.
        planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
        if (GeometryUtility.TestPlanesAABB(planes, col.bounds))
        { return true; }
        return false;
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Mep") { col.gameObject.SetActive(false); }
    }
}
