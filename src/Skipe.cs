/*
 * A spike obstacle that randomly removes itself at start. It shifts sideways by a random amount
 * and shows one of the sprites in skipeSpr. It checks every 2 seconds for nearby objects on the
 * cauluaok or caulua layers and hides if it finds any. Bullets break it only for some gun choices,
 * and ItemGenerate spawns the broken effect.
 */
using UnityEngine;

public class Skipe : MonoBehaviour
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
        // The float overload gives an offset anywhere from -4 to 1 units, applied once in Start.
        randomPos = Random.RandomRange(-4f, 1f);
    }
    // Start is called before the first frame update
    void Start()
    {
        // The int range excludes 2, so there is a 50 percent chance the spike is hidden. Start
        // runs only once, so it stays hidden until something reactivates it.
        indexRandom = Random.RandomRange(0, 2);
        if (indexRandom == 0) { gameObject.SetActive(false); }
        if (indexRandom == 1) { gameObject.SetActive(true); }
        // 0 or 1 picks the sprite variant.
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
                    // Every renderer in spr, indexed up to skipeSpr.Length, gets the chosen
                    // sprite. The assignment repeats every frame.
                    spr[j].sprite = skipeSpr[i];
                }
            }
        }
    }
    void OnTriggerEnter2D(Collider2D col)

    {
        if (col.tag == "Bullet")
        {
            // Guns 2, 5, 6 and 7 break the spike at the bullet's position. Gun 8 breaks it 1.7
            // units below the spike's own position. Any other gun leaves both the spike and the
            // bullet active.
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

        // Either layer within 3 units removes the spike.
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
