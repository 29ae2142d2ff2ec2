/*
 * Spawns enemies by reusing objects from a pool that is built once in Start. Timed InvokeRepeating
 * calls and coroutines switch inactive pool entries back on at screen-edge positions worked out
 * through the main camera. The boss is a single copy parented to the camera. Ground spawns go
 * through one copy of the getGenPos prefab. In mode 1 a boss-bird entry is added to the pool and
 * the boss is shown at once. Update brings the boss back 20 seconds after GameManager reports it
 * dead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class EnemyGenerate : MonoBehaviour
{
    /// <summary>
    /// This is the number of enemy[0] copies. They fill list indices 0 to size-1, which are the
    /// only indices TimeBetweenEnemy1 reads.
    /// </summary>
    public int size;
    public GameObject[] enemy;
    /// <summary>
    /// The pool holds size copies of enemy[0], then two of enemy[1], one of enemy[2], and in mode 1
    /// one of enemy[3]. For example, size 3 gives indices 0-2, 3-4, 5 and 6.
    /// </summary>
    public List<GameObject> listObjPools;
    public static EnemyGenerate genzb;
    public GameObject bossCharacte;
    private int numOfEiA;
    private int numOfEoG;
    GameObject obj;
    GameObject obj1;
    private bool check2GenOnAir;
    public GameObject getGenPos;
    GameObject obj2;
    public static bool checkDam;
    /// <summary>
    /// Counts the seconds since the boss was reported dead. It returns to 0 after each respawn.
    /// </summary>
    private float _timer;
    void Start()
    {
        _timer = 0;
        checkDam = false;
        genzb = this;
        // The single boss copy starts hidden and is parented to the main camera, so it moves with
        // the view.
        obj1 = Instantiate(bossCharacte, transform.position, transform.rotation);
        obj1.transform.SetParent(Camera.main.gameObject.transform);
        obj1.SetActive(false);
        obj1.transform.position = Vector3.zero;
        for (int i = 0; i < size; i++)
        {
            obj = Instantiate(enemy[0], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < 2; i++)
        {
            obj = Instantiate(enemy[1], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Vector3.zero;
        }
        for (int i = 0; i < 1; i++)
        {
            obj = Instantiate(enemy[2], Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            listObjPools.Add(obj);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Vector3.zero;
        }


        // One ground-spawn marker is created here, and GenOnGround reuses it on every call.
        obj2 = Instantiate(getGenPos, transform.position, transform.rotation);
        obj2.SetActive(false);
        obj2.transform.SetParent(transform);

        StartCoroutine(GenEnemy());

        InvokeRepeating("GenOnGround", 3, 3f);
        // Mode 1 pools one enemy[3] copy, shows the boss immediately and releases boss birds every
        // 3 seconds after a 2-second delay.
        if (PlayerPrefs.GetInt("ModeSelected") == 1)
        {
            for (int i = 0; i < 1; i++)
            {
                obj = Instantiate(enemy[3], Vector3.zero, Quaternion.identity);
                obj.SetActive(false);
                listObjPools.Add(obj);
                obj.transform.SetParent(transform);
                obj.transform.localPosition = Vector3.zero;
            }
            GenBoss();
            InvokeRepeating("Bird4Boss", 2, 3);
        }

    }

    private void Update()
    {
        if (GameManager._GameManager.isBossDie)
        {
            _timer += Time.deltaTime;
            // For example, once isBossDie turns true the timer adds up frame by frame. At 20
            // seconds the flag is cleared and the same boss object is shown again.
            if (_timer >= 20)
            {
                GameManager._GameManager.isBossDie = false; GenBoss();
                _timer = 0;
            }
        }
    }
    IEnumerator GenEnemy()
    {
        // At first, air spawns run every 5 s from 5 s and bird spawns every 5 s from 10 s. After
        // 30 s a second, faster pair of schedules is added. The first pair is not cancelled, so
        // both keep running.
        InvokeRepeating("GenOnAir", 5f, 5f);
        InvokeRepeating("GenBird", 10f, 5);
        yield return new WaitForSeconds(30f);
        InvokeRepeating("GenOnAir", 0, 3f);
        InvokeRepeating("GenBird", 0, 1f);
    }

    void GenOnAir()
    {
        StartCoroutine(TimeBetweenEnemy1());
    }

    void GenOnGround()
    {

        obj2.SetActive(true);
        // The marker is placed at 90 percent of the screen width on the top edge. If it is still
        // active, it is simply moved back up.
        obj2.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * 9 / 10, 0)).x, Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height)).y, 0);
    }
    IEnumerator TimeBetweenEnemy1()
    {
        // Random.Range with ints leaves out the upper bound, so this makes one or two tries, on
        // pool index 0 and then 1.
        numOfEiA = UnityEngine.Random.Range(1, 3);
        for (int i = 0; i < numOfEiA; i++)
        {

            if (!listObjPools[i].activeInHierarchy)
            {


                listObjPools[i].SetActive(true);

                // x is a random column in the right third of the screen and y a random row in the
                // top fifth, both converted to world units.
                listObjPools[i].transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(UnityEngine.Random.RandomRange((2 * Screen.width / 3), Screen.width), 0)).x, Camera.main.ScreenToWorldPoint(new Vector2(0, UnityEngine.Random.RandomRange(Screen.height * 8 / 10, Screen.height))).y, 0);
            }
            // The int overload gives a wait of 2 or 3 seconds. An entry that is already active is
            // skipped, but the wait still happens.
            yield return new WaitForSeconds(UnityEngine.Random.RandomRange(2, 4));

        }
    }
    void GenBird()
    {
        foreach (GameObject obj in listObjPools)
        {
            // Every inactive pooled object with a Bird component is launched together from the
            // right edge at mid-height, and each one plays a sound.
            if (!obj.activeInHierarchy && obj.GetComponent<Bird>() != null)
            {
                obj.SetActive(true);
                obj.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x, Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height / 2)).y);
                AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[1]);
            }
        }
    }
    void GenBoss()
    {
        obj1.SetActive(true);
        obj1.transform.position = new Vector2(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x, Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height / 2)).y);
    }
    public void Bird4Boss()
    {
        foreach (GameObject obj in listObjPools)
        {
            if (!obj.activeInHierarchy && obj.GetComponent<BossBird>() != null)
            {
                obj.SetActive(true);
                // Boss birds appear at the boss's child named birdPos, so the boss must keep a
                // child with that name.
                obj.transform.position = genzb.obj1.transform.Find("birdPos").transform.position;
            }
        }

    }
}
