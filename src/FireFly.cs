/*
 * Moves a straight-flying projectile along x at speed units per second and plays the clip picked
 * by the shared fireFlyIndex (0 to 3) each frame. Once its collider leaves the main camera's view,
 * it deactivates and parks at the child named GameObject of the active entry in GameManager's
 * gunObj, ready for reuse.
 */
using UnityEngine;

public class FireFly : MonoBehaviour
{
    public int speed;
    public Collider2D col;
    [HideInInspector]
    public Transform gunPos;
    public bool check;
    public Animator anim;
    public static int fireFlyIndex;
    private Plane[] planes;
    private void Update()
    {
        StartShoot();
        StopShot();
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

    public void StartShoot()
    {
        transform.position += new Vector3(speed * Time.deltaTime,0f,0f);
        anim.enabled = true;
        if (fireFlyIndex == 0)
        {
            anim.Play("demo");
        }
        else if (fireFlyIndex == 1)
        {
            anim.Play("demo1");
        }
        else if(fireFlyIndex == 2)
        {
            anim.Play("freezer");
        }
        else if (fireFlyIndex == 3)
        {
            anim.Play("ms07a");
        }
        // Setting check pauses the animator only until the next frame's StartShoot enables it
        // again.
        if (check)
        {
            check = false;
            anim.enabled = false;
        }
    }
    public void StopShot()
    {
        if (!I_Can_See())
        {
            // If several guns are active, the last one in the array decides the parking spot.
            for (int i = 0; i < GameManager._GameManager.gunObj.Length; i++)
            {
                if (GameManager._GameManager.gunObj[i].activeInHierarchy)
                {
                    gameObject.SetActive(false);
                    gunPos = GameManager._GameManager.gunObj[i].transform.Find("GameObject");
                    transform.position = gunPos.position;
                }
            }
        }
    }
}
