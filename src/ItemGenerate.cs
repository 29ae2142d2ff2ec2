/*
 * Keeps a fixed pool of item and effect objects and hands them out on a timer or on request. Start
 * instantiates copies of every prefab in Item, inactive and parented here, then schedules five
 * spawners with InvokeRepeating. Each spawn method scans listObjPools in order for the first
 * inactive object carrying one given component, activates it, places it and returns it; it returns
 * null when none is free. Nothing here adds to the pool after Start, and matching is by component,
 * so the order of Item only decides how many copies of each prefab exist.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemGenerate : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so other scripts can reach the spawn methods such as GenBlood from their Start
    /// onward.
    /// </summary>
    public static ItemGenerate item;
    public GameObject[] Item;
    public List<GameObject> listObjPools;
    public GameObject obj;
    public int size;
    private int questionBlockRandomTime;
    private int numOfI;
    
    void Awake()
    {
        questionBlockRandomTime = 20;
        item = this;
    }
    // Use this for initialization
    void Start () {
        listObjPools = new List<GameObject>();
        // Item must have at least 12 entries. Item[1], Item[8] and Item[10] get size+5 copies
        // each, Item[2] and Item[5] get ten, and the rest get one, for 42 + 3*size objects (57
        // when size is 5).
        obj = Instantiate(Item[0], Vector3.zero, Quaternion.identity);
        obj.SetActive(false);
        listObjPools.Add(obj);
        // Each copy is reset to the pool's origin; the spawn methods set its world position when
        // it is handed out.
        obj.transform.SetParent(transform); obj.transform.localPosition = Vector3.zero;
        for (int i = 0; i < size+5; i++)
        {
            obj = Instantiate(Item[1], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform);obj.transform.localPosition = Vector3.zero;

        }
        for (int i = 0; i < 10; i++)
        {
            obj = Instantiate(Item[2], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform); obj.transform.localPosition = Vector3.zero;
        }

        for (int i = 0; i < 1; i++)
        {
            obj = Instantiate(Item[3], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform); obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < 1; i++)
        {
            obj = Instantiate(Item[4], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform); obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < 10; i++)
        {
            obj = Instantiate(Item[5], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform); obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < 1; i++)
        {
            obj = Instantiate(Item[6], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform); obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < 1; i++)
        {
            obj = Instantiate(Item[7], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform); obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < size+5; i++)
        {
            obj = Instantiate(Item[8], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform); obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < 1; i++)
        {
            obj = Instantiate(Item[9], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform); obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < size+5; i++)
        {
            obj = Instantiate(Item[10], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform); obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < 1; i++)
        {
            obj = Instantiate(Item[11], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform); obj.transform.localPosition = Vector3.zero;
        }
        // InvokeRepeating finds the methods by their name strings, so renaming one stops it being
        // scheduled without a compile error. Delays and periods in seconds: question block 15/25,
        // coin 10/10, CayThong 3/3, CauLua 7/13, CauXoay 4/5. Return values are discarded.
        InvokeRepeating("GenQuestionBlock", 15f, 25f);
        InvokeRepeating("GenCoin", 10f, 10f);
        InvokeRepeating("GenCayThong", 3f, 3f);
        InvokeRepeating("GenCauLua", 7f, 13f);
        InvokeRepeating("CauXoay", 4f, 5f);

    }
    public GameObject GenQuestionBlock()
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy)
            {
                if (obj.GetComponent<questionBlock>() != null)
                {
                    // SetActive(true) runs before the position is set, so anything in the object's
                    // OnEnable sees its previous position.
                    obj.SetActive(true);
                    // Picks a random integer pixel column between a third of the screen width and
                    // the right edge, and a row between a third and half the height, then converts
                    // each to world space. For example, a width of 900 gives columns 300 to 899.
                    obj.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(Random.RandomRange(Screen.width/3, Screen.width), 0)).x, Camera.main.ScreenToWorldPoint(new Vector2(0, Random.RandomRange(Screen.height/3, Screen.height/2))).y, 0);
                    questionBlockRandomTime = Random.RandomRange(15, 26);
                    return obj;
                }
            }
        }
        return null;
    }
    public GameObject GenIceBroken(Vector3 posSpawn)
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy)
            {
                if (obj.GetComponent<IceBroken>() != null)
                {
                    obj.SetActive(true);
                    // The object appears at the caller's position. A null return means every
                    // IceBroken copy is active and nothing was spawned, so callers must handle
                    // null.
                    obj.transform.position = posSpawn;
                    return obj;
                }
            }
        }
        return null;
    }
    public GameObject GenBlood(Vector3 posSpawn)
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy)
            {
                if (obj.GetComponent<Blood>() != null)
                {
                    obj.SetActive(true);
                    // The same scan as the other spawn methods, matched on the Blood component.
                    obj.transform.position = posSpawn;
                    return obj;
                }
            }
        }
        return null;
    }
    public GameObject GenCauLua()
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy)
            {
                if (obj.GetComponent<CauLua1>() != null)
                {
                    obj.SetActive(true);
                    // x runs from one to two and a half screen widths, so the object spawns beyond
                    // the right edge; a width of 1080 gives columns 1080 to 2700. y is at three
                    // quarters of the screen height, and the two-argument Vector3 leaves z at 0.
                    obj.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(Random.RandomRange(Screen.width, Screen.width * 2.5f), 0)).x, Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height * 0.75f)).y);
                    return obj;
                }
            }
        }
        return null;
    }
    public GameObject GenCoin()
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy)
            {
                if (obj.GetComponent<CoinBlock>() != null)
                {
                    obj.SetActive(true);
                    // Uses the same off-screen x range as CauLua, at mid-height.
                    obj.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(Random.RandomRange(Screen.width, Screen.width * 2.5f), 0)).x, Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height/2)).y, 0);
                    return obj;
                }
            }
        }
        return null;
    }
    public GameObject GenBirdBlood(Vector3 posSpawn)
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy)
            {
                // Matched on BirdBlood and placed at the caller's position.
                if (obj.GetComponent<BirdBlood>() != null)
                {
                    obj.SetActive(true);
                    obj.transform.position = posSpawn;
                    return obj;
                }
            }
        }
        return null;
    }
    public GameObject GenCayThong()
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy)
            {
                if (obj.GetComponent<CayThong>() != null)
                {
                    obj.SetActive(true);
                    // Always the same point: one and a half screen widths right, on the bottom
                    // edge.
                    obj.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width* 1.5f, 0)).x, Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).y, 0);
                    return obj;
                }
            }
        }
        return null;
    }
    public GameObject CauXoay()
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy)
            {
                // Spawns a FireBall, not a CauLua1 object.
                if (obj.GetComponent<FireBall>() != null)
                {
                    obj.SetActive(true);
                    // The y band is only between 2 and 3 pixels above mid-screen before
                    // conversion, so the height varies very little.
                    obj.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(Random.RandomRange(Screen.width, Screen.width * 2.5f), 0)).x, Camera.main.ScreenToWorldPoint(new Vector2(0, Random.RandomRange(Screen.height/2f + 2, Screen.height/2f + 3))).y);
                    return obj;
                }
            }
        }
        return null;
    }
    public GameObject DauDan(Vector3 posSpawn)
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy)
            {
                // Matched on the Daudan component.
                if (obj.GetComponent<Daudan>() != null)
                {
                    obj.SetActive(true);
                    obj.transform.position = posSpawn;
                    return obj;
                }
            }
        }
        return null;
    }
    public GameObject Flash(Vector3 posSpawn)
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy)
            {
                // Matched on the Flash component and placed at the caller's position.
                if (obj.GetComponent<Flash>() != null)
                {
                    obj.SetActive(true);
                    obj.transform.position = posSpawn;
                    return obj;
                }
            }
        }
        return null;
    }
    public GameObject SkipeBroken(Vector3 posSpawn)
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy)
            {
                // Hands out whichever pooled object carries a component named Destroy.
                if (obj.GetComponent<Destroy>() != null)
                {
                    obj.SetActive(true);
                    obj.transform.position = posSpawn;
                    return obj;
                }
            }
        }
        return null;
    }
    public GameObject CoinBonus(Vector3 posSpawn)
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy)
            {
                // Matched on CoinBN and placed at the caller's position.
                if (obj.GetComponent<CoinBN>() != null)
                {
                    obj.SetActive(true);
                    obj.transform.position = posSpawn;
                    return obj;
                }
            }
        }
        return null;
    }
}
