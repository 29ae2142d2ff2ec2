/*
 * A spike variant that behaves like Skipe except that its random sideways shift is smaller. At
 * start there is an even chance it hides. It shows one of two sprites, checks every 2 seconds for
 * the cauluaok or caulua layers nearby, and lets only certain guns break it through ItemGenerate.
 */
using UnityEngine;

public class SkipeDoc1 : MonoBehaviour
{
    [HideInInspector]
    public int index;
    [HideInInspector]
    public int indexRandom;
    public SpriteRenderer[] spr;
    public Sprite[] skipeSpr;
    public Rigidbody2D rig;
    public static Skipe thisSkipe;
    private float randomPos;
    void Awake()
    {
        // The shift falls between -1 and 1 units and is applied once in Start.
        randomPos = Random.RandomRange(-1f, 1f);
    }
    // Start is called before the first frame update
    void Start()
    {
        // With ints the upper bound is excluded, so the value is 0 or 1 and half of these spikes
        // hide at once.
        indexRandom = Random.RandomRange(0, 2);
        if (indexRandom == 0) { gameObject.SetActive(false); }
        if (indexRandom == 1) { gameObject.SetActive(true); }
        // Picks the sprite variant, 0 or 1.
        index = Random.Range(0, 2);
        rig.isKinematic = true;
        gameObject.transform.position = new Vector2(gameObject.transform.position.x + randomPos, gameObject.transform.position.y);
        InvokeRepeating("CheckFireBall", 0, 2f);

    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < skipeSpr.Length; i++)
        {
            if (i == index)
            {
                for (int j = 0; j < skipeSpr.Length; j++)
                {
                    // The chosen sprite is assigned to each renderer in spr, up to
                    // skipeSpr.Length, on every frame.
                    spr[j].sprite = skipeSpr[i];
                }
            }
        }
    }
    void OnTriggerEnter2D(Collider2D col)

    {
        if (col.tag == "Bullet")
        {
            // For guns 2, 5, 6 and 7 the break effect appears where the bullet is. Gun 8 places it
            // 1.7 units below the spike. Bullets from other guns have no effect.
            if (PlayerPrefs.GetInt("GunIndex") == 2 | PlayerPrefs.GetInt("GunIndex") == 5 | PlayerPrefs.GetInt("GunIndex") == 6 | PlayerPrefs.GetInt("GunIndex") == 7)
            {
                AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[0]);
                ItemGenerate.item.SkipeBroken(col.gameObject.transform.position);
                gameObject.SetActive(false);
                col.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("GunIndex") == 8)
            {
                AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[0]);
                ItemGenerate.item.SkipeBroken(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y - 1.7f));
                gameObject.SetActive(false);
                col.gameObject.SetActive(false);
            }

        }
    }
    void CheckFireBall()
    {

        // Overlap with either layer within 3 units hides the spike, and the check repeats every 2
        // seconds.
        if (Physics2D.OverlapCircle(transform.position, 3, LayerMask.GetMask("cauluaok")))
        {
            gameObject.SetActive(false);
        }
        if (Physics2D.OverlapCircle(transform.position, 3, LayerMask.GetMask("caulua")))
        {
            gameObject.SetActive(false);
        }

    }
}
