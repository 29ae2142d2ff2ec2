/*
 * Drives a lobbed projectile. Every enable makes its collider solid and launches it at (speed, 8),
 * and the next Update plays the animation chosen by the shared fireBoundIndex (0 or 1). Each frame
 * it deactivates once its collider leaves the main camera's view, or while time scale is 0.
 */
using UnityEngine;

public class FireBound : MonoBehaviour
{
    public float speed;
    public Collider2D col;
    [HideInInspector]
    public Transform gunPos;
    public bool check;
    public Animator anim;
    public static int fireBoundIndex;
    private Rigidbody2D rb;
    private Plane[] planes;
    private bool checkBullet;
    /// <summary>
    /// Set in Start, so it refers to the most recently started instance.
    /// </summary>
    public static FireBound _firebound;
    private void OnEnable()
    {
        col.isTrigger = false;
        rb = GetComponent<Rigidbody2D>();
        StartShoot();
    }
    private bool check1;
    private void Start()
    {
        _firebound = this;
        anim.enabled = true;
        if (fireBoundIndex == 0)
        {
            anim.Play("fireBound");
        }
        if (fireBoundIndex == 1)
        {
            anim.Play("flame");
        }
    }

    private void Update()
	{
        anim.enabled = true;
        // StartShoot clears check1, so the animation restarts once per launch rather than every
        // frame.
        if (!check1)
        {

            check1 = true;
            if (fireBoundIndex == 0)
            {
                anim.Play("fireBound");
            }
            if (fireBoundIndex == 1)
            {
                anim.Play("flame");
            }
        }
        StopShot();
		if (Time.timeScale == 0)
		{
            gameObject.SetActive(false);
		}
	}
	private bool I_Can_See()
    {
        planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
        if (GeometryUtility.TestPlanesAABB(planes, col.bounds))
        {
            return true;
        }
        return false;
    }
	private float x;
	private float xMin;
	private float xMax;
	public void StartShoot()
	{
        check1 = false;
        rb.velocity = new Vector2(speed, 8);
	}
	public void StopShot()
	{
		if (!I_Can_See())
		{
			gameObject.SetActive(false);
		}
	}
}
