/*
 * Pools bullets of the type chosen by the saved BulletIndex. GenBullet asks GetObjPool for an
 * inactive bullet with the matching component; if there is none, RequestObjPool instantiates one
 * from bullet[index]. Bullets come back inactive and moved to the spawn point, so the caller must
 * activate them.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolingTest : MonoBehaviour {

    public static ObjectPoolingTest instance;
    public GameObject[] bullet;
    public GameObject obj;
    public GameObject obj1;
    [HideInInspector]
    public int size = 1;
    [HideInInspector]
    public GameObject objPool;
    [HideInInspector]
    public Transform gunPos;
    public int index;
    private GameObject objGet;
    [HideInInspector]
    public List<GameObject> listObjPools;
    void Awake()
    {
        instance = this;
        // Reads 0 when nothing has been saved. Values 0, 1 and 2 select fireShowEff, FireFly and
        // FireBound; any other value makes GetObjPool return null every time.
        index = PlayerPrefs.GetInt("BulletIndex");
    }
    //create bullets
    public GameObject RequestObjPool(Vector3 posSpawn, int index1)
    {
        // size counts bullets created here on top of its starting value of 1.
        size++;
        GameObject obj = Instantiate(bullet[index1], Vector3.zero, Quaternion.identity);
        listObjPools.Add(obj);
        obj.SetActive(false);
        obj.transform.position = posSpawn;
        obj.transform.SetParent(transform);
        return obj;
    }
    public GameObject GetObjPool(Vector3 posSpawn)
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy)
            {
                if (index == 0)
                {
                    if (obj.GetComponent<fireShowEff>() != null)
                    {
                        obj.transform.position = posSpawn;
                        return obj;
                    }
                }
                else if (index == 1)
                {
                    if (obj.GetComponent<FireFly>() != null)
                    {
                        obj.transform.position = posSpawn;
                        return obj;
                    }
                }
                else if (index == 2)
                {
                    if (obj.GetComponent<FireBound>() != null)
                    {
                        obj.transform.position = posSpawn;
                        return obj;
                    }
                }
            }
        }
        return null;
    }
    public GameObject GenBullet(Vector3 posSpawn)
    {
        if (GetObjPool(posSpawn) == null)
        {
        
            // bullet[index] must carry the component that GetObjPool checks for that index, or the
            // new bullet is never reused and every shot instantiates another.
            return RequestObjPool(posSpawn, index);
            
        }
        // The second scan returns the same object as the first, since nothing was activated in
        // between.
        return GetObjPool(posSpawn);
    
    }
}
