/*
 * Builds the opening run of map blocks and holds the current map index and the weather objects.
 * Awake places one block from mapobj[0] left of the screen, chains ten more through GenMap, then
 * picks indexMap1 and the weather. Update shows only the background at indexMap1. ChangeMap
 * changes the map and weather later through the static fields.
 */
using UnityEngine;

public class Demo : MonoBehaviour {
    public static int indexMap1;
    public static Demo mapDemo;
    
    public GameObject[] mapobj;
    public float[]addValue;
    public GameObject[] backGround;
    [HideInInspector]
    public int index;
    [HideInInspector]
    public int a;
    [HideInInspector]
    public int b;
    GameObject obj;
    public GameObject rain;
    public GameObject snow;
    public ParticleSystem rainPar;
    public ParticleSystem snowPar;
    // Use this for initialization
    private void Awake()
    {
        mapDemo = this;
        // The first block is anchored at screen point (-200, -100) px converted to world space,
        // and its Skipe child is hidden.
        obj = Instantiate(mapobj[0], new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(-200, 0)).x, Camera.main.ScreenToWorldPoint(new Vector2(0, -100)).y, 0), mapobj[0].transform.rotation);
        obj.transform.Find("Skipe").gameObject.SetActive(false);

        a = 0;
            for (int i = 0; i < 10; i++)
            {
                GenMap();
            }
        indexMap1 = Random.RandomRange(0, 5);
         int weather = Random.Range(0, 2);
        if (indexMap1 != 3)
        {
            if (weather == 0)
            {
                snow.SetActive(false);
                rain.SetActive(true);
                rainPar.Play();
            }
            else if (weather == 1)
            {
                rain.SetActive(false);
            }
            snow.SetActive(false);
        }
        else if (indexMap1 == 3)
        {
            //snow
            if (weather == 0)
            {
                rain.SetActive(false);
                snow.SetActive(true);
                snowPar.Play();
            }
            //custom
            else if (weather == 1)
            {
                rain.SetActive(false);
                snow.SetActive(false);
            }
        }
    }


private void Update()
    {
        for(int i =0;i< backGround.Length;i++)
        {
            // If indexMap1 falls outside backGround, every background is switched off.
            if(i == indexMap1)
            {
                backGround[i].SetActive(true);
            }
            else
            {
                backGround[i].SetActive(false);
            }
        }
    }

    public void GenMap()
    {
        index = Random.RandomRange(0, 2);
        // The right-hand side is evaluated before obj is reassigned, so x steps from the previous
        // block by addValue[a] times that block's x scale, where a is the previous block's prefab
        // index (0 for the first). Example: a block at x 4 with scale 3 and addValue[1] = 2.5
        // gives x 11.5. y falls within 0.5 below the screen's bottom edge.
        obj = Instantiate(mapobj[index], new Vector3(obj.transform.position.x + addValue[a] * obj.transform.localScale.x, Random.RandomRange(Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).y, Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).y - 0.5f), 0), mapobj[index].transform.rotation);
        // The int overload excludes the maximum, so the width scale is 2, 3 or 4; the y scale is
        // copied from this Demo's own transform.
        obj.transform.localScale = new Vector2(Random.RandomRange(2, 5), transform.localScale.y);
        a = index;
    }

}
