/*
 * Runs one play session of a side-scrolling runner. Awake spawns the player and parents to it
 * every gun object, the gun-timer labels and the restore marker, then shows only the gun stored
 * under the "GunIndex" PlayerPrefs key and points the bullet pool and effect indexes at it. Start
 * publishes this instance through the static _GameManager, resets the score counters and restores
 * audio settings, then starts the distance coroutine and the five-second SpeedUp timer. From then
 * on, UI buttons call StartShoot/FinishShoot, Jump, Pause/Resume, the audio toggles, Retry, Menu
 * and Shop. These calls share state through PlayerPrefs ("GunIndex", "CanFly", tutorial flags) and
 * through the static obj2, so FinishShoot must follow a StartShoot that set obj2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// UI controller found in Start; later methods and the distance coroutine call it without a
    /// null check.
    /// </summary>
    public static UIManager _UIManager;

    [HideInInspector]
    public int distanceAchived;


    /// <summary>
    /// Starts at 3 in Start.
    /// </summary>
    [HideInInspector]
    public int life;
    [HideInInspector]
    public int killNumber;

    [HideInInspector]
    public int coinAchived;


    /// <summary>
    /// Set to 1 by Jump when a flying gun (index 7 or 8) is equipped.
    /// </summary>
    public static int fly;

    /// <summary>
    /// Assigned in Start, so Pause, Resume and StartShoot reach the fields through this shared
    /// instance.
    /// </summary>
    public static GameManager _GameManager;


    public GameObject pausePanel;

    public GameObject deadPdanel;

    public GameObject jumpBtn, fireBtn;

   
    PlayerMover playerMove;
    public GameObject bgInjury;
    public GameObject liveHeart1;
    public GameObject liveHeart2;
    public GameObject liveHeart3;
    public GameObject turnSoundOn;
    public GameObject turnSoundOff;
    public GameObject turnMusicOn;
    public GameObject turnMusicOff;

    public GameObject mainCharacter;
    public GameObject deadCharacter;
    public Transform InstantiatePos;

    public GameObject newRecord;

    /// <summary>
    /// Player instance spawned in Awake; Pause and Resume toggle its Rigidbody2D simulation.
    /// </summary>
    [HideInInspector]
    public GameObject obj;
    /// <summary>
    /// Gun-timer label above the player; while it is active, each StartShoot counts down the
    /// temporary gun's shots.
    /// </summary>
    [HideInInspector]
    public GameObject obj1;

    [HideInInspector]
    public GameObject objCountDown;

    public GameObject[] gunType;

    /// <summary>
    /// Gun objects parented to the player; StartShoot fires from whichever one is active in the
    /// hierarchy.
    /// </summary>
    public GameObject[] gunObj = new GameObject[8];

    Transform player;
    public GameObject GunTimeTxt;

    public GameObject GunTimeCountDown;

    /// <summary>
    /// Bullet taken from the pool by the latest StartShoot; FinishShoot stops the same object.
    /// </summary>
    [HideInInspector]
    public static GameObject obj2;

    [HideInInspector]
    public GameObject obj3;

    public GameObject restoreObj;

    /// <summary>
    /// True while a flying gun is lifting the player; Update then drives the body kinematically.
    /// </summary>
    public bool check;


    /// <summary>
    /// World y the flight is held to: the screen's top edge, as converted by the main camera, minus
    /// 2.8 units.
    /// </summary>
    public float offset;
    /// <summary>
    /// True once normal physics has been handed back (Wait1); PlayerDown clears it to restart the
    /// hand-back check.
    /// </summary>
    private bool check1;
    public GameObject ShopCanvas;


    [HideInInspector]
    public int equipGun;

    [HideInInspector]
    public int selectedPlayer;

    public GameObject transparentPanel;

    public Button playAtShop;
    public Button playAtMoreCoin;

    public GameObject jumptut;
    public GameObject firetut;

    AsyncOperation ao;
    public GameObject Loadingscreen;

    public GameObject[] snowNrain;

    public Sprite[] deadsprite = new Sprite[2];

    public GameObject dieeff;

    public GameObject hideAfterDie;

    bool canFire;

    public bool isBossDie;
    public static int dieTime;

    /// <summary>
    /// Builds the session's objects before any Start runs, so the player already exists when Start
    /// searches for PlayerMover.
    /// </summary>
    void Awake()
	{
		Application.targetFrameRate = 60;
        // Flight and restore flags are cleared at each scene load so they never carry over from a
        // previous run.
        PlayerPrefs.SetInt("CanFly", 0);
        PlayerPrefs.SetInt("showrestore", 0);
        ShopCanvas.SetActive(false); 
        // Spawns the player and hands it the death panel, so PlayerDie can show it without looking
        // it up.
        obj = Instantiate(mainCharacter, InstantiatePos.position, transform.rotation);
		obj.SetActive(true);
		obj.GetComponent<PlayerDie>().deadPanel = deadPdanel;
		player = obj.transform;
		// The timer label, countdown and restore marker each sit 2.2 units above the player and
		// follow it as its children; all start hidden.
		obj1 = Instantiate(GunTimeTxt, Vector2.zero, transform.rotation);
		obj1.SetActive(false);
		obj1.transform.SetParent(player);
        obj1.transform.position = new Vector2(player.position.x, player.position.y + 2.2f);

        objCountDown = Instantiate(GunTimeCountDown, Vector2.zero, transform.rotation);
        objCountDown.transform.SetParent(player);
        objCountDown.transform.position = new Vector2(player.position.x, player.position.y + 2.2f);

        objCountDown.SetActive(false);

		obj3 = Instantiate(restoreObj, Vector2.zero, transform.rotation);
		obj3.transform.SetParent(player);
		obj3.transform.position = new Vector2(player.position.x, player.position.y + 2.2f);
		obj3.SetActive(false);



		// The loop gives every gun but the last three the same muzzle offset and a scale of 6. On
		// its final pass (i == Length - 4), it also builds the last three with their own offsets
		// and no scale change. Each nested check holds because i was just incremented. With 9
		// guns: indexes 0–5 at (-0.2, +0.47), 6 at the player's position, 7 at (-0.35, +0.5), 8 at
		// (-0.45, +0.5). i then ends at 8, so the loop exits.
		for (int i = 0; i < gunType.Length - 3; i++)
		{
			gunObj[i] = Instantiate(gunType[i], new Vector2(player.position.x - 0.2f, player.position.y + 0.47f), transform.rotation);
			gunObj[i].SetActive(false);
			gunObj[i].transform.SetParent(player);
			gunObj[i].transform.localScale = new Vector3(6f, 6f, 6f);

			if (i == gunType.Length - 4)
			{
				i = i + 1;
				gunObj[i] = Instantiate(gunType[i], new Vector2(player.position.x, player.position.y), transform.rotation);
				gunObj[i].SetActive(false);
				gunObj[i].transform.SetParent(player);

			

				if (i == gunType.Length - 3)
				{
					i = i + 1;
					gunObj[i] = Instantiate(gunType[i], new Vector2(player.position.x - 0.35f, player.position.y + 0.5f), transform.rotation);
					gunObj[i].SetActive(false);
					gunObj[i].transform.SetParent(player);

					if (i == gunType.Length - 2)
					{
						i = i + 1;
						gunObj[i] = Instantiate(gunType[i], new Vector2(player.position.x - 0.45f, player.position.y + 0.5f), transform.rotation);
						gunObj[i].SetActive(false);
						gunObj[i].transform.SetParent(player);

					}
				}

		
			}
		}


		// A missing key reads as 0, so a first launch equips gun 0.
		equipGun = PlayerPrefs.GetInt("GunIndex");


		selectedPlayer = PlayerPrefs.GetInt("SelectedPlayer");
		gunObj[PlayerPrefs.GetInt("GunIndex")].SetActive(true);

		// Maps the gun index to a bullet pool slot and an effect variant. For example, index 5
		// selects pool slot 2 with fireBoundIndex 1, and index 6 selects pool slot 1 with
		// fireFlyIndex 3.
		if (PlayerPrefs.GetInt("GunIndex") == 0)
		{
			ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 0;
		}
        else   if (PlayerPrefs.GetInt("GunIndex") == 1)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 0;
        }
        else   if (PlayerPrefs.GetInt("GunIndex") == 2)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 1;
        }
        else   if (PlayerPrefs.GetInt("GunIndex") == 3)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 2;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 4)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 1;
        }

        else if (PlayerPrefs.GetInt("GunIndex") == 5)
        {
            ObjectPoolingTest.instance.index = 2;
            FireBound.fireBoundIndex = 1;
        }
 else if (PlayerPrefs.GetInt("GunIndex") == 6)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 3;
        }
            else if (PlayerPrefs.GetInt("GunIndex") == 7)
            {
                ObjectPoolingTest.instance.index = 2;
                FireBound.fireBoundIndex = 0;
            }
        
        else if (PlayerPrefs.GetInt("GunIndex") == 8)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 2;
        }


        // A tutorial hint shows while its flag is still 0; Jump and StartShoot set the flag to 1
        // and hide it.
        transparentPanel.SetActive(false);

		if(PlayerPrefs.GetInt("jumpTut") == 0)
		{
			jumptut.SetActive(true);
		}
		else
		{
			jumptut.SetActive(false);
		}
		if(PlayerPrefs.GetInt("fireTut") == 0)
		{
			firetut.SetActive(true);
		}
		else
		{
			firetut.SetActive(false);
		}


    }

    /// <summary>
    /// Runs after every Awake, so it can search for objects Awake spawned.
    /// </summary>
    void Start()
    {
        _UIManager = FindObjectOfType<UIManager>();
        _GameManager = this;


        distanceAchived = 0;

        _UIManager.SetDistanceAchived(distanceAchived);

        life = 3;

        killNumber = 0;

        _UIManager.SetYouKill(killNumber);


        coinAchived = PlayerPrefs.GetInt("coinAchived");

        _UIManager.SetConAchived(coinAchived);


        // The player mover is found by type rather than taken from obj; Update, Jump and Wait1
        // depend on it.
        playerMove = FindObjectOfType<PlayerMover>();
        _UIManager.SetYouRan(distanceAchived);

        StartCoroutine(GetDistanceAchived());

        // Flight ceiling: the converted screen top minus 2.8, the same expression Update uses when
        // clamping.
        offset = (Camera.main.ScreenToWorldPoint(Vector3.up * Screen.height).y - 2.8f);


        // A stored 1 means muted and 0 means on. An unset key reads 0, so audio defaults to on.
        // The button pair is switched to match.
        if(PlayerPrefs.GetInt("Music") == 1)
        {
            AudioManager.audioManager.audioMan.volume = 0;
            turnMusicOn.SetActive(false);
            turnMusicOff.SetActive(true);
        }
        else  if(PlayerPrefs.GetInt("Music") == 0)
        {
            AudioManager.audioManager.audioMan.volume = 1;
            turnMusicOff.SetActive(false);
            turnMusicOn.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioEff.audioEff.audioEffSource.volume = 0;
            turnSoundOn.SetActive(false);
            turnSoundOff.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioEff.audioEff.audioEffSource.volume = 1;
            turnSoundOff.SetActive(false);
            turnSoundOn.SetActive(true);
        }

        // Starts after 5 seconds and repeats every 5 seconds of scaled time. It stops while
        // paused.
        InvokeRepeating("SpeedUp",5,5);




    }
    // Update is called once per frame
    void Update()
    {
        // Flight only acts while a flying gun's jump set check, physics hasn't been handed back,
        // and "CanFly" is still 0.
        if (check)
        {
            if (!check1)
            {
                if (PlayerPrefs.GetInt("CanFly") == 0)
                {
                    // Below the ceiling, the kinematic body is pushed up at two-thirds of the jump
                    // force while keeping run speed. At or above it, y is pinned to the ceiling
                    // and x advances by deltaTime each frame.
                    if (playerMove.gameObject.transform.position.y < offset)
                    {
                        playerMove.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                        playerMove.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(playerMove.playerSpeed, (playerMove.playerJumpForce) / 1.5f);
                    }
                    else
                    {
                        playerMove.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                        playerMove.gameObject.transform.position = new Vector2(playerMove.gameObject.transform.position.x,
                            (Camera.main.ScreenToWorldPoint(Vector3.up * Screen.height).y - 2.8f));

                        playerMove.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                        playerMove.gameObject.transform.position = new Vector2(playerMove.gameObject.transform.position.x + Time.deltaTime,
                            playerMove.gameObject.transform.position.y);
                    }

                }
            }


        }

        // For every gun except 7 and 8, Wait1 runs on the first frame check1 is false. After a
        // PlayerDown, ordinary guns regain physics and animation at once.
        if (!check1)
        {
			if(PlayerPrefs.GetInt("GunIndex") != 7 && PlayerPrefs.GetInt("GunIndex") != 8)
			{
				Wait1();
			}
          
        }


        // Coins are read from PlayerPrefs every frame, so writes made elsewhere show on the next
        // frame.
        coinAchived = PlayerPrefs.GetInt("coinAchived");

        _UIManager.SetConAchived(coinAchived);


      


    }

    /// <summary>
    /// Hands the body back to physics and restarts the animation; setting check1 keeps Update from
    /// repeating this.
    /// </summary>
    void Wait1()
    {
        check1 = true;
        playerMove.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
        playerMove.animator.enabled = true;
    }

    /// <summary>
    /// Fires one bullet from the gun stored in "GunIndex". It sets the pool slot and effect
    /// variant, enables that gun's animation, and plays its sound. Guns 0–2 also call
    /// ItemGenerate.item.DauDan at the muzzle. It then takes a pooled bullet and places it at the
    /// active gun.
    /// </summary>
    public void StartShoot()
    {
        int gunIndex = PlayerPrefs.GetInt("GunIndex");

        if (gunIndex == 0)
        {
            GunShort.gun.anim.enabled = true;
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 0;
            ItemGenerate.item.DauDan(new Vector2(player.position.x - 0.2f, player.position.y + 0.47f));
            AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.soundEff[1]);
        }
        else if (gunIndex == 1)
        {
            m16Gun.gun.anim.enabled = true;
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 0;
            ItemGenerate.item.DauDan(new Vector2(player.position.x - 0.2f, player.position.y + 0.47f));
            AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.soundEff[2]);
        }
        else if (gunIndex == 2)
        {
            Gun.gun.anim.enabled = true;
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 1;
            ItemGenerate.item.DauDan(new Vector2(player.position.x - 0.2f, player.position.y + 0.47f));
            AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.soundEff[3]);
        }
        else if (gunIndex == 3)
        {

            freezer.gun.anim.enabled = true;
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 2;
            AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.soundEff[3]);

        }

        else if (gunIndex == 4)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 1;
            AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.soundEff[4]);
        }

        else if (gunIndex == 5)
        {
            FlameGun.gun.anim.enabled = true;
            ObjectPoolingTest.instance.index = 2;
            FireBound.fireBoundIndex = 1;
            AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.soundEff[3]);
        }
        else if (gunIndex == 6)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 3;
            AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.soundEff[3]);
        }
        else if (gunIndex == 7)
        {
            ObjectPoolingTest.instance.index = 2;
            FireBound.fireBoundIndex = 0;
            AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.soundEff[3]);
        }
        else if (gunIndex == 8)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 2;
            AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.soundEff[4]);
        }
        // The bullet is placed at this manager's position first; the loop below moves it to the
        // muzzle.
        obj2 = ObjectPoolingTest.instance.GenBullet(transform.position);

        // FireFly and FireBound bullets are parented to this manager, which stays put as the
        // player moves. Other bullets are parented to the player, which they move with. playerMove
        // is looked up again if it is missing.
        if (obj2.GetComponent<FireFly>() != null)
        {
            obj2.transform.SetParent(transform);
        }
        else if(obj2.GetComponent<FireBound>() != null)
        {
            obj2.transform.SetParent(transform);
        }
        else
        {
            if (playerMove == null)
            {
                playerMove = FindObjectOfType<PlayerMover>();
            }
            obj2.transform.SetParent(playerMove.gameObject.transform);
        }

        // Every gun that is active in the hierarchy moves the bullet to its child named
        // "GameObject". Normally only one gun is shown, so this is that gun's muzzle.
        for (int i = 0; i < gunObj.Length; i++)
        {
            if (gunObj[i].activeInHierarchy)
            {

                obj2.transform.position = new Vector2(gunObj[i].transform.Find("GameObject").transform.position.x, gunObj[i].transform.Find("GameObject").transform.position.y);
                obj2.SetActive(true);
            }
        }



        // A visible timer label means a temporary gun is equipped, and each shot takes one from
        // ShotTime. At 0, ShotTime is refilled to 35 and "GunIndex" goes back to equipGun. Only
        // the matching gun stays active, and the timer label is hidden.
        if (obj1.activeSelf)
        {
            GunTime.thisGuntime.ShotTime -= 1;
            GunTime.thisGuntime.SetGunValue(GunTime.thisGuntime.ShotTime);


            if (GunTime.thisGuntime.ShotTime == 0)
            {
                GunTime.thisGuntime.ShotTime = 35;
                PlayerPrefs.SetInt("GunIndex", equipGun);
                // Returning to gun 6 re-enables its collider. Returning to gun 7 or 8 ends any
                // flight in progress by clearing check and "CanFly". Both show the countdown.
                if (equipGun == 6)
                {
                    objCountDown.SetActive(true);
                    ms07a.thisMs07.col.enabled = true;
                }
                else if (equipGun == 7 | equipGun == 8)
                {
                    objCountDown.SetActive(true);
                    check = false;
                    PlayerPrefs.SetInt("CanFly", 0);
                }


                for (int i = 0; i < GameManager._GameManager.gunObj.Length; i++)
                {
                    if (i == PlayerPrefs.GetInt("GunIndex"))
                    {
                        GameManager._GameManager.gunObj[i].SetActive(true);
                    }
                    else
                    {
                        GameManager._GameManager.gunObj[i].SetActive(false);
                    }
                }

                GunTime.thisGuntime.gameObject.SetActive(false);

            }

        }

		if(firetut.activeInHierarchy)
		{
			PlayerPrefs.SetInt("fireTut",1);
			firetut.SetActive(false);
		}

    }

    /// <summary>
    /// Must follow StartShoot, because it stops the bullet in obj2. The bullet's component type
    /// picks which StopShot is called. Guns 0, 1, 2, 3 and 5 also stop animating and return to
    /// their idle sprite; other indexes leave their gun as is.
    /// </summary>
    public void FinishShoot()
    {

        if (obj2.GetComponent<FireFly>() != null)
        {

            obj2.GetComponent<FireFly>().StopShot();
        }
        else if (obj2.GetComponent<FireBound>() != null)
        {
            obj2.GetComponent<FireBound>().StopShot();
        }
        else
        {
            obj2.GetComponent<fireShowEff>().StopShot();
        }

        if (PlayerPrefs.GetInt("GunIndex") == 0)
        {
            GunShort.gun.anim.enabled = false;
            GunShort.gun.spr.sprite = GunShort.gun.img;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 1)
        {
            m16Gun.gun.anim.enabled = false;
            m16Gun.gun.spr.sprite = m16Gun.gun.img;

        }
        else if (PlayerPrefs.GetInt("GunIndex") == 2)
        {
            Gun.gun.anim.enabled = false;
            Gun.gun.spr.sprite = Gun.gun.img;

        }
        else if (PlayerPrefs.GetInt("GunIndex") == 3)
        {
            freezer.gun.anim.enabled = false;
            freezer.gun.spr.sprite = freezer.gun.img;
        }



        else if (PlayerPrefs.GetInt("GunIndex") == 5)
        {
            FlameGun.gun.anim.enabled = false;
            FlameGun.gun.spr.sprite = FlameGun.gun.img;
        }

    }

    /// <summary>
    /// Guns 7 and 8 start flight, handled by Update, and freeze the animator. The actual jump
    /// happens only while grounded, but the sound and the tutorial dismissal happen on every press.
    /// </summary>
    public void Jump(int force)
    {

        if (PlayerPrefs.GetInt("GunIndex") == 7 || PlayerPrefs.GetInt("GunIndex") == 8)
        {
            check = true;
            playerMove.animator.enabled = false;
            GameManager.fly = 1;
        }
        PlayerMover.playerMove.check = false;
        if (PlayerMover.playerMove.isGround)
        {
            PlayerMover.playerMove.Jump(force);
        }
       

        AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.soundEff[0]);
		if(jumptut.activeInHierarchy)
		{
			PlayerPrefs.SetInt("jumpTut",1);
			jumptut.SetActive(false);
		}
    }



    /// <summary>
    /// Ends flight and returns the body to physics. Update then calls Wait1 on the next frame for
    /// guns other than 7 and 8.
    /// </summary>
    public void PlayerDown()
    {
        canFire = false;
        check = false;
        check1 = false;
        playerMove.animator.enabled = true;
        playerMove.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
    }

    /// <summary>
    /// Adds 1 every 0.025 seconds of scaled time, which is 40 per second. It stops while timeScale
    /// is 0 and ends after 999999 steps, about 6.9 hours.
    /// </summary>
    public IEnumerator GetDistanceAchived()
    {
        for (int i = 0; i < 999999; i++)
        {
            yield return new WaitForSeconds(0.025f);
            distanceAchived += 1;
            _UIManager.SetDistanceAchived(distanceAchived);
        }
    }


    /// <summary>
    /// Flashes the injury overlay for 0.2 seconds of scaled time.
    /// </summary>
    public IEnumerator ShowInjuryBG()
    {
        bgInjury.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        bgInjury.SetActive(false);
        yield return null;
    }



    /// <summary>
    /// Freezing timeScale stops coroutines and invokes that use scaled time. Turning off the
    /// player's Rigidbody2D simulation holds it in place. Resume undoes both, in reverse.
    /// </summary>
    public void Pause()
    {
        AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[6]);


        AudioManager.audioManager.audioMan.Stop();
        Time.timeScale = 0;
        _GameManager.obj.GetComponent<Rigidbody2D>().simulated = false;
        _GameManager.pausePanel.SetActive(true);

		AdsControl.Instance.showAds();
    }

    public void Resume()
    {
        AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[6]);
        AudioManager.audioManager.audioMan.Play();
        _GameManager.pausePanel.SetActive(false);
        _GameManager.obj.GetComponent<Rigidbody2D>().simulated = true;
        Time.timeScale = 1;
    }


    /// <summary>
    /// Time.timeScale is global and survives the reload, so it is reset to 1 first. "GunIndex" goes
    /// back to equipGun so a temporary gun isn't kept, and the pool indexes are set to match before
    /// the current scene reloads.
    /// </summary>
    public void Retry()
    {
        Time.timeScale = 1;

        AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[6]);

        PlayerPrefs.SetInt("CanFly", 0);

		PlayerPrefs.SetInt("GunIndex", equipGun);

		if (PlayerPrefs.GetInt("GunIndex") == 0)
		{
			ObjectPoolingTest.instance.index = 0;
			fireShowEff.currentIndex = 0;
		}
		else if (PlayerPrefs.GetInt("GunIndex") == 1)
		{
			ObjectPoolingTest.instance.index = 1;
			FireFly.fireFlyIndex = 0;
		}
		else if (PlayerPrefs.GetInt("GunIndex") == 2)
		{
			ObjectPoolingTest.instance.index = 1;
			FireFly.fireFlyIndex = 1;
		}
		else if (PlayerPrefs.GetInt("GunIndex") == 3)
		{
			ObjectPoolingTest.instance.index = 1;
			FireFly.fireFlyIndex = 2;
		}
		else if (PlayerPrefs.GetInt("GunIndex") == 4)
		{
			ObjectPoolingTest.instance.index = 0;
			fireShowEff.currentIndex = 1;
		}

		else if (PlayerPrefs.GetInt("GunIndex") == 5)
		{
			ObjectPoolingTest.instance.index = 2;
			FireBound.fireBoundIndex = 1; 
		}
        else if (PlayerPrefs.GetInt("GunIndex") == 6)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 2;
        }
		else if (PlayerPrefs.GetInt("GunIndex") == 7)
		{
			ObjectPoolingTest.instance.index = 2;
			FireBound.fireBoundIndex = 0;
		}
        else if (PlayerPrefs.GetInt("GunIndex") == 8)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 2;
        }

		           

        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// The four toggles below store 1 as muted and 0 as on, matching what Start reads. Each plays
    /// the click before changing volume, so turning audio off still sounds once.
    /// </summary>
    public void TurnSoundOff()
    {

        AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[6]);

        PlayerPrefs.SetInt("Sound", 1);
        AudioEff.audioEff.audioEffSource.volume = 0;
        turnSoundOn.SetActive(false);
        turnSoundOff.SetActive(true);
    }

    public void TurnSoundOn()
    {

        AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[6]);


        PlayerPrefs.SetInt("Sound", 0);
        AudioEff.audioEff.audioEffSource.volume = 1;
        turnSoundOff.SetActive(false);
        turnSoundOn.SetActive(true);
    }

    public void TurnMusicOff()
    {

        AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[6]);


        PlayerPrefs.SetInt("Music", 1);
        AudioManager.audioManager.audioMan.volume = 0;
        turnMusicOn.SetActive(false);
        turnMusicOff.SetActive(true);
    }

    public void TurnMusicOn()
    {

        AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[6]);

        PlayerPrefs.SetInt("Music", 0);
        AudioManager.audioManager.audioMan.volume = 1;
        turnMusicOff.SetActive(false);
        turnMusicOn.SetActive(true);
    }






    /// <summary>
    /// Resets both tutorial flags so the hints show again next run, restores the equipped gun, then
    /// loads the menu scene.
    /// </summary>
    public void Menu()
    {
        Time.timeScale = 1;

        AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[6]);

        AudioManager.audioManager.audioMan.Play();

        PlayerPrefs.SetInt("GunIndex", equipGun);



		PlayerPrefs.SetInt("jumpTut",0);

		PlayerPrefs.SetInt("fireTut",0);


        LoadMenu();
    }


    /// <summary>
    /// Shows the loading screen and unfreezes time, since WaitForSeconds in the loader uses scaled
    /// time.
    /// </summary>
    void LoadMenu()
    {
        Loadingscreen.SetActive(true);
        Time.timeScale = 1;

        StartCoroutine(LoadlevelwithSLiderBar());
    }


    /// <summary>
    /// Loads scene 0 with activation held. Unity stops reporting progress at 0.9 until activation
    /// is allowed, so the loader waits 0.5 seconds at that point and then lets the scene switch.
    /// </summary>
    IEnumerator LoadlevelwithSLiderBar()
    {
        ao = SceneManager.LoadSceneAsync(0);
        ao.allowSceneActivation = false;
        while (!ao.isDone)
        {
            if (ao.progress == 0.9f)
            {
                yield return new WaitForSeconds(0.5f);
                ao.allowSceneActivation = true;
            }
            yield return null;
        }

    }


    public void NewRecord()
    {
        newRecord.SetActive(true);
    }


    /// <summary>
    /// Opens the shop over the run. It hides both weather effects, turns off the two play buttons
    /// and sets timeScale to 1.
    /// </summary>
    public void Shop()
    {
        AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[6]);
        ShopCanvas.SetActive(true);

		AdsControl.Instance.showAds();


   


            if (snowNrain[0].activeInHierarchy)
            {
                snowNrain[0].SetActive(false);
            }

       
            if (snowNrain[1].activeInHierarchy)
            {
                snowNrain[1].SetActive(false);
            }
       


        playAtShop.interactable = false;
        playAtMoreCoin.interactable = false;
        Time.timeScale = 1;
    }


    /// <summary>
    /// On quit, it saves the equipped gun and selected player, sets the pool indexes for that gun,
    /// and resets both tutorial flags.
    /// </summary>
    void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("GunIndex", equipGun);


        if (PlayerPrefs.GetInt("GunIndex") == 0)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 0;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 1)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 0;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 2)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 1;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 3)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 2;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 4)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 1;
        }

        else if (PlayerPrefs.GetInt("GunIndex") == 5)
        {
            ObjectPoolingTest.instance.index = 2;
            FireBound.fireBoundIndex = 1;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 6)
        {
            ObjectPoolingTest.instance.index = 1;
            FireFly.fireFlyIndex = 3;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 7)
        {
            ObjectPoolingTest.instance.index = 2;
            FireBound.fireBoundIndex = 0;
        }
        else if (PlayerPrefs.GetInt("GunIndex") == 8)
        {
            ObjectPoolingTest.instance.index = 0;
            fireShowEff.currentIndex = 2;
        }

        PlayerPrefs.SetInt("jumpTut", 0);
		PlayerPrefs.SetInt("fireTut", 0);


        PlayerPrefs.SetInt("SelectedPlayer", selectedPlayer);
    }

    /// <summary>
    /// Raises run speed by 0.15 per call. Each call also asks Demo.mapDemo to generate more map.
    /// After 60 seconds, 12 calls, the speed is 1.8 higher.
    /// </summary>
    void SpeedUp()
    {
        PlayerMover.playerMove.playerSpeed += 0.15f;
        Demo.mapDemo.GenMap();
    }

   


}
