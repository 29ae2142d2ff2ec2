using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the player right at playerSpeed and jumps; isGround follows the ground under the feet. A
/// touch of an enemy or a fireball costs a life.
/// </summary>
public class PlayerMover : MonoBehaviour
{
    public static PlayerMover playerMove;
    public Animator animator;
    public float playerSpeed;
    public float playerJumpForce;
    public bool isGround;
    public bool check;
    public int whichPlayer;
    Rigidbody2D rb;
    Collider2D col;

    void Awake()
    {
        playerMove = this;
        animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
        col = GetComponent<Collider2D>();
        whichPlayer = PlayerPrefs.GetInt("SelectedPlayer");
    }

    void FixedUpdate()
    {
        // While the body is kinematic in flight GameManager drives it.
        if (!rb.isKinematic)
        {
            rb.velocity = new Vector2(playerSpeed, rb.velocity.y);
        }
        isGround = rb.velocity.y <= 0 && Physics2D.OverlapCircle(new Vector2(transform.position.x, col.bounds.min.y), 0.1f, LayerMask.GetMask("Mep1"));
    }

    public void Jump(int force)
    {
        rb.velocity = new Vector2(rb.velocity.x, force);
        isGround = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "enemy" || other.tag == "caulua")
        {
            GameManager gm = GameManager._GameManager;
            gm.life -= 1;
            // The hearts go out from the third to the first.
            GameObject heart = gm.life == 2 ? gm.liveHeart3 : gm.life == 1 ? gm.liveHeart2 : gm.liveHeart1;
            heart.GetComponent<Image>().color = new Color32(85, 255, 255, 85);
            gm.StartCoroutine(gm.ShowInjuryBG());
            if (gm.life == 0)
            {
                PlayerPrefs.SetInt("dietime", (PlayerPrefs.GetInt("dietime") + 1));
                PlayerDie.die.DieNm();
            }
        }
    }
}
