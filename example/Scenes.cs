/*
 * Builds each scene by hand as a tree of GameObjects and wires the game's components to one
 * another, and to blank sprites, clips and prefabs, through their public fields. Register hands
 * Host the five builder methods by scene name. Each builder places a camera and a canvas, builds
 * its panels and components, and ends with Persistent. Panel records every panel it makes in the
 * shared panels list, which Program uses to find panels by name and to report them. Clip and Anim
 * stand in for animation: each event fires at a set time and either calls a method or sets a bool
 * field.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's data: the game's scenes and prefabs built in code as Unity's scene files hold them,
/// with blank placeholder sprites, clips and materials. The tests build their scenes with it too.
/// </summary>
public static class Scenes
{
    /// <summary>The panels the example reports when they are active.</summary>
    public static readonly List<GameObject> panels = new List<GameObject>();

    public static void Register()
    {
        // Hands Host the assembly of GameManager before any scene is registered.
        Host.Reset(typeof(GameManager).Assembly);
        // Cleared here and nowhere else, so a second Register, as the tests make, starts with an
        // empty list. Loading scenes never clears it, so the list grows with each scene built.
        // Program skips entries that compare null and takes the first live panel with a matching
        // name.
        panels.Clear();
        Host.RegisterScene("Start", BuildStart);
        Host.RegisterScene("NewGame", BuildNewGame);
        Host.RegisterScene("Shop", BuildShop);
        Host.RegisterScene("GamePlay", BuildGamePlay);
        Host.RegisterScene("Loading", BuildLoading);
    }

    // ---- helpers ----

    static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        // Deactivated only after parenting, so an inactive child still sits in its place in the
        // tree; objects are active unless asked otherwise.
        if (!active) go.SetActive(false);
        return go;
    }

    static GameObject Prefab(string name, string tag = "Untagged", string layer = "Default")
    {
        GameObject go = Host.MakePrefab(new GameObject(name));
        go.tag = tag;
        // Layer names come from a fixed set: "Default", "Mep1", "caulua", "cauluaok" and "Zombie".
        go.layer = LayerMask.NameToLayer(layer);
        return go;
    }

    static GameObject Panel(string name, GameObject parent, bool active = false)
    {
        // Panels start hidden unless active is true, so each scene shows only the panels it opens
        // itself.
        GameObject go = Go(name, parent, active);
        panels.Add(go);
        return go;
    }

    static Text Txt(string name, GameObject parent, string text = "")
    {
        Text t = Go(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Sprite Spr(string name) { return new Sprite { name = name }; }

    static Sprite[] Sprs(string name, int count)
    {
        var sprites = new Sprite[count];
        // Sprites are named by appending their index, so Sprs("boy", 2) gives "boy0" and "boy1".
        for (int i = 0; i < count; i++) sprites[i] = Spr(name + i);
        return sprites;
    }

    static AudioClip[] Clips(string name, int count)
    {
        var clips = new AudioClip[count];
        for (int i = 0; i < count; i++) clips[i] = new AudioClip { name = name + i };
        return clips;
    }

    /// <summary>A clip whose event, at its end, sends a message or sets a bool field.</summary>
    static AnimationClip Clip(string name, float length = 0.5f, string message = null, string field = null, bool loop = false)
    {
        var clip = new AnimationClip { name = name, length = length, loop = loop };
        // The event sits at time = length, so it fires as the clip ends. For example,
        // Clip("PopUpExit", 0.3f, "Exit") calls Exit at 0.3 s, and field: "check" sets a bool such
        // as Blood.check, which Blood.Update then clears before hiding its object.
        if (message != null || field != null) clip.events.Add(new AnimationEvent { time = length, functionName = message, field = field });
        return clip;
    }

    static Animator Anim(GameObject go, params AnimationClip[] clips)
    {
        Animator anim = go.AddComponent<Animator>();
        // Clips are kept in the order given.
        anim.clips.AddRange(clips);
        return anim;
    }

    static BoxCollider2D Box(GameObject go, float w, float h, bool trigger = true)
    {
        BoxCollider2D col = go.AddComponent<BoxCollider2D>();
        col.size = new Vector2(w, h);
        // Colliders are triggers by default, so touches raise OnTriggerEnter2D, which PlayerMover,
        // PlayerGetGun and ZombieIndex rely on. Only the player, the ground and the spawner are
        // made solid.
        col.isTrigger = trigger;
        return col;
    }

    static Rigidbody2D Body(GameObject go, bool kinematic = true)
    {
        Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
        // Bodies are kinematic by default. PlayerMover only sets velocity while the body is not
        // kinematic, so the player gets a dynamic body.
        rb.isKinematic = kinematic;
        return rb;
    }

    static SpriteRenderer Renderer(GameObject go, string sprite)
    {
        SpriteRenderer spr = go.AddComponent<SpriteRenderer>();
        spr.sprite = Spr(sprite);
        return spr;
    }

    static void Camera(bool follow = false)
    {
        GameObject cam = Go("Main Camera");
        cam.tag = "MainCamera";
        // z = -10 keeps the camera in front of the objects at z = 0.
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        // Only GamePlay passes follow = true.
        if (follow) cam.AddComponent<CameraFollow>();
    }

    /// <summary>The four objects that every scene holds and that keep only their first copy.</summary>
    static void Persistent()
    {
        // All five builders call this last, so every scene gets the same four objects.
        AdsControl ads = Go("AdsControl").AddComponent<AdsControl>();
        ads.UnityID_Android = "1234567";
        ads.UnityID_IOS = "1234568";
        ads.UnityZoneID = "rewardedVideo";
        ads.MoneyEarnEachTimeShow = 100;
        ads.rateLink = "market://details?id=com.example.runner";
        ads.moreApps = "market://search?q=pub:example";
        Go("AdsManager").AddComponent<AdsManager>();
        GameObject music = Go("AudioManager");
        AudioManager audioManager = music.AddComponent<AudioManager>();
        audioManager.audioMan = music.AddComponent<AudioSource>();
        audioManager.bgAudio = Clips("music", 4);
        GameObject eff = Go("AudioEff");
        AudioEff audioEff = eff.AddComponent<AudioEff>();
        audioEff.audioEffSource = eff.AddComponent<AudioSource>();
        audioEff.soundEff = Clips("sound", 5);
        audioEff.exploresion = Clips("explosion", 10);
    }

    static GameObject Loading(GameObject canvas)
    {
        // The loading screen is a hidden panel, so its name shows in the report only while it is
        // shown.
        return Panel("Loadingscreen", canvas);
    }

    /// <summary>The kills-for-coins panel with its pop-up, in the menu shop, the shop and the game's shop.</summary>
    static MoreCoin MoreCoinPanel(GameObject canvas, GameObject shop, GameObject loading)
    {
        GameObject panel = Panel("MoreCoinPanel", canvas);
        MoreCoin more = panel.AddComponent<MoreCoin>();
        more.coin = Txt("MoreCoinCoin", panel);
        more.totalKill = Txt("MoreCoinKills", panel);
        more.Loadingscreen = loading;
        more.shop = shop;
        more.morecoin = panel;
        // Entry i pairs a price with a reward: for example, i = 1 shows "Price2" = 100 and
        // "Reward2" = 250.
        int[] price = { 50, 100, 200 };
        int[] reward = { 100, 250, 600 };
        for (int i = 0; i < 3; i++)
        {
            // Writes into exchangeValue and exchanged by index, so MoreCoin must already hold both
            // arrays with at least three slots.
            more.exchangeValue[i] = Txt("Price" + (i + 1), panel, price[i].ToString());
            more.exchanged[i] = Txt("Reward" + (i + 1), panel, reward[i].ToString());
        }
        // The pop-up is a child of MoreCoinPanel, so it only counts as active in the hierarchy
        // while that panel is shown too.
        GameObject pop = Panel("PopUpPanel", panel);
        PopUp popUp = pop.AddComponent<PopUp>();
        popUp.curretnHave = Txt("PopUpHave", pop);
        popUp.need = Txt("PopUpNeed", pop);
        popUp.added = Txt("PopUpAdded", pop);
        popUp.anim = Anim(pop, Clip("PopUp", 0.3f), Clip("PopUpExit", 0.3f, "Exit"));
        // Unscaled time lets the pop-up open and close while Time.timeScale is 0.
        popUp.anim.updateMode = AnimatorUpdateMode.UnscaledTime;
        more.popUp = pop;
        // These three are the GameObjects of PopUp's own texts, so MoreCoin and PopUp switch the
        // same objects.
        more.current = popUp.curretnHave.gameObject;
        more.need = popUp.need.gameObject;
        more.added = popUp.added.gameObject;
        more.FreeGold = Panel("FreeGoldPanel", panel);
        // One FreeGold panel is shared by MoreCoin and PopUp.
        popUp.FreeGold = more.FreeGold;
        return more;
    }

    // ---- scenes ----

    static void BuildStart()
    {
        Camera();
        GameObject canvas = Go("Canvas");
        // Start here is the game's component of that name, not a Unity message.
        Go("StartLoader").AddComponent<Start>().Loadingscreen = Loading(canvas);
        Persistent();
    }

    static void BuildLoading()
    {
        Camera();
        Go("Loading").AddComponent<LoadingScene>();
        Persistent();
    }

    static void BuildNewGame()
    {
        Camera();
        GameObject canvas = Go("Canvas");
        GameObject loading = Loading(canvas);
        Go("LoadLevel").AddComponent<LoadLevel1>().Loadingscreen = loading;

        // The main menu is the only panel shown as the scene opens.
        GameObject main = Panel("MainMenu", canvas, true);
        GameObject swap = Go("NewGameBtn", main);
        NewGameBtn btn = swap.AddComponent<NewGameBtn>();
        btn.newGame = Go("NewGameButton", swap);
        btn.newGame1 = Go("ContinueButton", swap);
        // The intro clip sets the bool field "check" on NewGameBtn's object after 1 s.
        Anim(swap, Clip("intro", 1f, field: "check"));

        GameObject menu = Panel("NewGameMenu", canvas);
        NewGame newGame = menu.AddComponent<NewGame>();
        newGame.selectBoy = Go("Boy", menu).AddComponent<Button>();
        newGame.selectGirl = Go("Girl", menu).AddComponent<Button>();
        newGame.slectNormal = Go("Normal", menu).AddComponent<Button>();
        newGame.selectBoss = Go("Boss", menu).AddComponent<Button>();
        // Each selection button also gets an Image on its own GameObject, so NewGame can change
        // that button's picture.
        newGame.boyBtn = newGame.selectBoy.gameObject.AddComponent<Image>();
        newGame.girlBtn = newGame.selectGirl.gameObject.AddComponent<Image>();
        newGame.normalBtn = newGame.slectNormal.gameObject.AddComponent<Image>();
        newGame.bossBtn = newGame.selectBoss.gameObject.AddComponent<Image>();
        newGame.BackGround = Go("Background", menu).AddComponent<Image>();
        newGame.boy = Sprs("boy", 2);
        newGame.girl = Sprs("girl", 2);
        newGame.normal = Sprs("normal", 2);
        newGame.boss = Sprs("boss", 2);
        newGame.bg = Sprs("bg", 2);

        GameObject shop = Panel("ShopCanvas", canvas);
        MoreCoinPanel(canvas, shop, loading);

        MenuManager menuManager = Go("MenuManager").AddComponent<MenuManager>();
        menuManager.mainMenu = main;
        menuManager.newGameMenu = menu;
        menuManager.ShopCanvas = shop;
        Persistent();
    }

    static void BuildShop()
    {
        Camera();
        GameObject canvas = Go("Canvas");
        GameObject loading = Loading(canvas);
        Go("LoadLevel").AddComponent<LoadLevel1>().Loadingscreen = loading;
        // The shop panel starts shown, and ShopManager.Start fills its coin text from the
        // "coinAchived" pref.
        GameObject shop = Panel("ShopPanel", canvas, true);
        ShopManager shopManager = Go("ShopManager").AddComponent<ShopManager>();
        shopManager.coinText = Txt("ShopCoin", shop);
        MoreCoinPanel(canvas, shop, loading);
        Persistent();
    }

    static void BuildGamePlay()
    {
        Camera(true);
        GameObject canvas = Go("Canvas");

        // HUD, panels and texts.
        GameObject hud = Go("HUD", canvas);
        UIManager ui = Go("UIManager").AddComponent<UIManager>();
        ui.distanceAchivedTxt = Txt("Distance", hud);
        ui.coinAchive = Txt("Coin", hud);
        ui.youKillTxt = Txt("Kill", hud);
        // achived and coinAchive are the same Text, so writes through either field land in one HUD
        // text.
        ui.achived = ui.coinAchive;
        ui.zero = Txt("CoinZero", hud);
        GameObject dead = Panel("DeadPanel", canvas);
        dead.AddComponent<DieShowAds>();
        // The clip calls ShowAds after 0.5 s on unscaled time, so it still runs if play is paused
        // at death.
        Anim(dead, Clip("show", 0.5f, "ShowAds")).updateMode = AnimatorUpdateMode.UnscaledTime;
        ui.youRanTxt = Txt("YouRan", dead);

        GameObject loading = Loading(canvas);
        GameObject shop = Panel("ShopCanvas", canvas);
        MoreCoinPanel(canvas, shop, loading);
        Go("LoadMenu").AddComponent<LoadMenu>().Loadingscreen = loading;

        // Pools that GameManager.Awake reads.
        ObjectPoolingTest pool = Go("ObjectPooling").AddComponent<ObjectPoolingTest>();
        pool.listObjPools = new List<GameObject>();
        // The pool's bullet prefabs in a fixed order: flash shot, flying shot, bouncing shot.
        pool.bullet = new[] { ShowBullet(), FlyBullet(), BoundBullet() };

        GameObject gm = Go("GameManager");
        GameManager game = gm.AddComponent<GameManager>();
        game.pausePanel = Panel("PausePanel", canvas);
        game.deadPdanel = dead;
        game.jumpBtn = Go("JumpButton", hud);
        game.fireBtn = Go("FireButton", hud);
        game.bgInjury = Panel("InjuryPanel", canvas);
        game.bgInjury.AddComponent<InjuryImg>();
        game.liveHeart1 = Go("Heart1", hud);
        game.liveHeart2 = Go("Heart2", hud);
        game.liveHeart3 = Go("Heart3", hud);
        // Each heart needs an Image: PlayerMover fades the heart through GetComponent<Image>() on
        // every hit, and without one that lookup would find nothing.
        foreach (GameObject heart in new[] { game.liveHeart1, game.liveHeart2, game.liveHeart3 }) heart.AddComponent<Image>();
        game.turnSoundOn = Go("SoundOn", game.pausePanel);
        game.turnSoundOff = Go("SoundOff", game.pausePanel);
        game.turnMusicOn = Go("MusicOn", game.pausePanel);
        game.turnMusicOff = Go("MusicOff", game.pausePanel);
        game.mainCharacter = Player();
        game.deadCharacter = DeadBody();
        game.InstantiatePos = Go("InstantiatePos").transform;
        game.InstantiatePos.position = new Vector3(-4, -2, 0);
        game.newRecord = Go("NewRecord", dead, false);
        game.gunType = Guns();
        // One slot per gun prefab, so gunObj matches gunType in length. PlayerGetGun walks gunObj
        // by index and shows only the slot of its random gun, from 1 to 8.
        game.gunObj = new GameObject[game.gunType.Length];
        game.GunTimeTxt = GunTimeText();
        game.GunTimeCountDown = CountDown();
        game.restoreObj = RestoreBar();
        game.ShopCanvas = shop;
        game.transparentPanel = Panel("TransparentPanel", canvas);
        game.playAtShop = Go("PlayAtShop", shop).AddComponent<Button>();
        game.playAtMoreCoin = Go("PlayAtMoreCoin", shop).AddComponent<Button>();
        game.jumptut = Go("JumpHint", hud);
        game.firetut = Go("FireHint", hud);
        game.Loadingscreen = loading;
        game.deadsprite = Sprs("dead", 2);
        game.dieeff = Go("DieEffect", null, false);
        game.hideAfterDie = hud;

        // The map, its weather and backgrounds.
        Demo demo = Go("Map").AddComponent<Demo>();
        demo.mapobj = new[] { Tile("GroundA"), Tile("GroundB") };
        // One value per tile, matching the ten-unit width of Tile's ground.
        demo.addValue = new[] { 10f, 10f };
        demo.backGround = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            demo.backGround[i] = Go("Background" + i);
            demo.backGround[i].AddComponent<Renderer>();
            demo.backGround[i].AddComponent<Move_lop1>().speed = 0.05f;
        }
        demo.rain = Go("Rain");
        demo.rainPar = demo.rain.AddComponent<ParticleSystem>();
        demo.snow = Go("Snow");
        demo.snowPar = demo.snow.AddComponent<ParticleSystem>();
        // GameManager and Demo share the same rain and snow objects.
        game.snowNrain = new[] { demo.rain, demo.snow };

        ItemGenerate items = Go("ItemGenerate").AddComponent<ItemGenerate>();
        items.size = 5;
        items.Item = Items();

        EnemyGenerate enemies = Go("EnemyGenerate").AddComponent<EnemyGenerate>();
        enemies.size = 3;
        enemies.listObjPools = new List<GameObject>();
        // Kinds 1, 2, 2 and 3 go to ZombieIndex: a bullet leaves Blood for kind 1, BirdBlood for
        // kind 2, and only the IceBroken hit for kind 3.
        enemies.enemy = new[] { Enemy("AirZombie", 1, 2f), Enemy("Bird", 2, 3f, typeof(Bird)), Enemy("Bird2", 2, 3.5f, typeof(Bird)), Enemy("BossBird", 3, 3f, typeof(BossBird)) };
        enemies.bossCharacte = Boss();
        // The spawner's zombie is built separately from the enemy array above.
        enemies.getGenPos = GroundSpawner();

        ScoreManager score = Go("ScoreManager").AddComponent<ScoreManager>();
        score.ChangeMapEff = Go("ChangeMapEffect", null, false);
        score.ChangeMapEff.AddComponent<ChangeMap>();
        // One clip calls the three steps in turn, on unscaled time across the pause.
        AnimationClip clip = Clip("change", 1.5f);
        clip.events.Add(new AnimationEvent { time = 0.3f, functionName = "DiaBay" });
        clip.events.Add(new AnimationEvent { time = 0.6f, functionName = "Toan" });
        clip.events.Add(new AnimationEvent { time = 1.2f, functionName = "ChangeFinish" });
        Animator change = Anim(score.ChangeMapEff, clip);
        change.updateMode = AnimatorUpdateMode.UnscaledTime;
        score.newRecode = game.newRecord;
        score.obj = gm;
        Persistent();
    }

    // ---- GamePlay prefabs ----

    static GameObject Player()
    {
        GameObject p = Prefab("Player", "Player");
        Renderer(p, "player");
        // The player has its own Animator, which PlayerMover.Awake finds with GetComponent.
        Anim(p, Clip("run", 0.6f, loop: true));
        Body(p, false);
        // A solid 1×2 box on a dynamic body lets the player land on the tiles' solid ground boxes,
        // while the enemies' trigger boxes still raise its trigger handler.
        BoxCollider2D col = Box(p, 1f, 2f, false);
        PlayerMover mover = p.AddComponent<PlayerMover>();
        mover.playerSpeed = 5f;
        mover.playerJumpForce = 10f;
        p.AddComponent<PlayerDie>().dieSprite = Sprs("die", 2);
        p.AddComponent<CheckOutScreen>().col = col;
        Renderer(Go("flash_1_0", p), "flash");
        GameObject getGun = Go("GetGun", p);
        p.AddComponent<PlayerGetGun>().obj = getGun;
        GameObject eff = Go("GetGunEff", getGun, false);
        // PlayerGetGun sets Time.timeScale to 0 as the effect is shown, so only an unscaled
        // animator reaches the CaiGi event at 1 s that ends the wait.
        Anim(eff, Clip("getgun", 1f, "CaiGi")).updateMode = AnimatorUpdateMode.UnscaledTime;
        eff.AddComponent<TurnOffGetGuneff>();
        GuneffSpr guneffSpr = eff.AddComponent<GuneffSpr>();
        guneffSpr.spr = Renderer(eff, "getgun");
        guneffSpr.gunSpr = Sprs("gun", 8);
        getGun.AddComponent<GetGunEffect>().eff = eff;
        return p;
    }

    static GameObject DeadBody()
    {
        GameObject d = Prefab("DeadBody");
        Renderer(d, "deadbody");
        Body(d);
        d.AddComponent<playerDead>().dead = Sprs("deadbody", 2);
        return d;
    }

    static T GunPart<T>(GameObject gun) where T : Component
    {
        T part = gun.AddComponent<T>();
        var anim = Anim(gun, Clip("fire", 0.2f, loop: true));
        SpriteRenderer spr = Renderer(gun, gun.name);
        var type = typeof(T);
        // The fields are set only when T declares a public field of that name; GetField returns
        // null otherwise and the ?. skips the call. For example, GunPart<m16Gun>(guns[1]) passes a
        // renderer whose sprite is named "M16".
        type.GetField("anim")?.SetValue(part, anim);
        type.GetField("spr")?.SetValue(part, spr);
        type.GetField("img")?.SetValue(part, spr.sprite);
        return part;
    }

    /// <summary>The nine guns in GunIndex order, each with its muzzle child "GameObject".</summary>
    static GameObject[] Guns()
    {
        string[] names = { "ShortGun", "M16", "Bazooka", "Freezer", "LightGun", "FlameGun", "MS07A", "Jetpack", "JetpackLaser" };
        var guns = new GameObject[names.Length];
        for (int i = 0; i < guns.Length; i++)
        {
            guns[i] = Prefab(names[i]);
            // Every gun gets a child named "GameObject" at local x 0.1, before any gun component
            // is added.
            Go("GameObject", guns[i]).transform.localPosition = new Vector3(0.1f, 0, 0);
        }
        GunPart<GunShort>(guns[0]);
        GunPart<m16Gun>(guns[1]);
        GunPart<Gun>(guns[2]);
        GunPart<freezer>(guns[3]);
        // LightGun gets only a renderer and no gun component.
        Renderer(guns[4], "LightGun");
        GunPart<FlameGun>(guns[5]);
        ms07a sword = GunPart<ms07a>(guns[6]);
        sword.eff = Go("Effect", guns[6]);
        sword.col = Box(guns[6], 1.5f, 2f);
        Body(guns[6]);
        // Indices 7 and 8 are the two jetpacks, each with its own "Flare" child.
        for (int i = 7; i < 9; i++) guns[i].AddComponent<Jetpack>().flare = Go("Flare", guns[i]);
        return guns;
    }

    static GameObject Bullet(string name)
    {
        // The "Bullet" tag is what ZombieIndex checks before it kills an enemy.
        GameObject b = Prefab(name, "Bullet");
        Renderer(b, name);
        Body(b);
        return b;
    }

    static GameObject ShowBullet()
    {
        GameObject b = Bullet("ShotFlash");
        fireShowEff eff = b.AddComponent<fireShowEff>();
        // A single wide box, 3×0.6, held in a one-element array.
        eff.col = new[] { Box(b, 3f, 0.6f) };
        eff.anim = Anim(b, Clip("default", 0.2f, field: "check"), Clip("light", 0.3f, field: "check"), Clip("laser", 0.4f, field: "check"));
        return b;
    }

    static GameObject FlyBullet()
    {
        GameObject b = Bullet("FlyBullet");
        FireFly fly = b.AddComponent<FireFly>();
        fly.speed = 15;
        fly.col = Box(b, 0.4f, 0.3f);
        fly.anim = Anim(b, Clip("demo", 0.3f, loop: true), Clip("demo1", 0.3f, loop: true), Clip("freezer", 0.3f, loop: true), Clip("ms07a", 0.3f, loop: true));
        return b;
    }

    static GameObject BoundBullet()
    {
        GameObject b = Bullet("BoundBullet");
        // Bullet made the body kinematic; this one is switched back to dynamic.
        b.GetComponent<Rigidbody2D>().isKinematic = false;
        FireBound bound = b.AddComponent<FireBound>();
        bound.speed = 10f;
        bound.col = Box(b, 0.5f, 0.5f);
        bound.anim = Anim(b, Clip("fireBound", 0.3f, loop: true), Clip("flame", 0.3f, loop: true));
        return b;
    }

    static GameObject GunTimeText()
    {
        GameObject g = Prefab("GunTime");
        GunTime gunTime = g.AddComponent<GunTime>();
        // A TextMesh rather than a UI Text; Program's report prints both kinds.
        gunTime.txtMesh = g.AddComponent<TextMesh>();
        gunTime.anim = Anim(g, Clip("blink", 0.5f, loop: true));
        return g;
    }

    static GameObject CountDown()
    {
        GameObject g = Prefab("GunTimeSecond");
        g.AddComponent<GunTimeSecond>().txtMesh = g.AddComponent<TextMesh>();
        return g;
    }

    static GameObject RestoreBar()
    {
        GameObject g = Prefab("Restore");
        // The canvas is placed on a sorting layer named "Canvas".
        g.AddComponent<Canvas>().sortingLayerName = "Canvas";
        g.AddComponent<Restore>().restore = Go("Bar", g).AddComponent<Image>();
        return g;
    }

    /// <summary>A ground tile, pivot at its left edge: ten units wide before its random x scale.</summary>
    static GameObject Tile(string name)
    {
        // The "Mep1" layer is the mask PlayerMover's ground check uses.
        GameObject t = Prefab(name, "Untagged", "Mep1");
        t.AddComponent<Obj>();
        MapSprite map = t.AddComponent<MapSprite>();
        map.spr = Renderer(t, name);
        map.mapBlock = Sprs("map", 5);
        GameObject ground = Go("Ground", t);
        // The ground child copies the tile's layer so that PlayerMover's OverlapCircle on "Mep1"
        // finds it.
        ground.layer = t.layer;
        // Centred at local x 5, the 10-wide box spans x 0 to 10 from the pivot, and y −0.5 to 0.5.
        ground.transform.localPosition = new Vector3(5, 0, 0);
        Box(ground, 10f, 1f, false);
        GameObject spike = Go("Skipe", t);
        spike.tag = "enemy";
        // At y 1 the spike's 1-tall box spans 0.5 to 1.5, so it sits on top of the ground box.
        spike.transform.localPosition = new Vector3(5, 1, 0);
        Skipe skipe = spike.AddComponent<Skipe>();
        skipe.spr = new[] { Renderer(spike, "spike"), Renderer(Go("Spike2", spike), "spike") };
        skipe.skipeSpr = Sprs("spike", 2);
        skipe.rig = Body(spike);
        Box(spike, 0.5f, 1f);
        // Kind 4 makes ZombieIndex ignore bullets; the "enemy" tag still costs the player a life
        // when touched.
        spike.AddComponent<ZombieIndex>().zombieIndex = 4;
        return t;
    }

    static GameObject Effect<T>(string name, float length = 0.4f, string field = null) where T : Component
    {
        GameObject e = Prefab(name);
        Renderer(e, name);
        T part = e.AddComponent<T>();
        // The single clip takes the effect's own name.
        Animator anim = Anim(e, Clip(name, length, field: field));
        typeof(T).GetField("anim")?.SetValue(part, anim);
        return e;
    }

    /// <summary>ItemGenerate's twelve prefabs, in the order its pools are sized for.</summary>
    static GameObject[] Items()
    {
        // Tag "block" is one of the two tags that PlayerGetGun turns into a gun.
        GameObject block = Prefab("QuestionBlock", "block");
        Renderer(block, "question");
        block.AddComponent<questionBlock>().col = Box(block, 1f, 1f);

        GameObject shell = Prefab("Shell");
        Daudan daudan = shell.AddComponent<Daudan>();
        daudan.daudanSpr = Renderer(shell, "shell");
        daudan.rb = Body(shell, false);

        GameObject tree = Effect<CayThong>("Tree");
        tree.GetComponent<Animator>().clips.Add(Clip("thong"));
        // The first clip, built by Effect under the name "Tree", is renamed, so the tree holds
        // "cotdien" and "thong".
        tree.GetComponent<Animator>().clips[0].name = "cotdien";

        // Tag "caulua" makes PlayerMover take a life on touch.
        GameObject fire = Prefab("FallingFire", "caulua", "caulua");
        Renderer(fire, "fire");
        Box(fire, 1f, 1f);
        Body(fire, false);
        fire.AddComponent<CauLua1>();

        GameObject coins = Prefab("CoinBlock");
        CoinBlock coinBlock = coins.AddComponent<CoinBlock>();
        Body(coins);
        CoinType coinType = coins.AddComponent<CoinType>();
        coinType.coin = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject c = Go("Coin" + i, coins);
            c.tag = "Coin";
            // The three coins sit at x −1, 0 and 1 inside the block.
            c.transform.localPosition = new Vector3(i - 1, 0, 0);
            Renderer(c, "coin");
            // Each coin calls CoiLoss at the end of its 0.3 s clip.
            Anim(c, Clip("coinGet", 0.3f, "CoiLoss"));
            Box(c, 1.2f, 1.2f);
            c.AddComponent<Coin>().originalCoin = Spr("coin");
            coinType.coin[i] = c;
        }

        GameObject ball = Prefab("FireBall", "caulua", "cauluaok");
        Renderer(ball, "fireball");
        Anim(ball, Clip("spin", 1f, loop: true));
        Box(ball, 1f, 1f);
        ball.AddComponent<FireBall>();

        // IceBroken plays the hit of the gun in "GunIndex".
        GameObject hit = Effect<IceBroken>("IceBroken", 0.4f, "check");
        // The clips, in order: "IceBroken", "bazoka", "lifeGhost" and "flame"; each sets check at
        // its end.
        foreach (string name in new[] { "bazoka", "lifeGhost", "flame" }) hit.GetComponent<Animator>().clips.Add(Clip(name, 0.4f, field: "check"));

        // Indices 0–11: block, shell, tree, fire, coins, Blood, ball, Flash, BirdBlood, IceBroken,
        // SkipeBroken, CoinBonus.
        return new[]
        {
            block, shell, tree, fire, coins,
            Effect<Blood>("Blood", 0.4f, "check"), ball, Effect<Flash>("Flash"),
            Effect<BirdBlood>("BirdBlood", 0.4f, "check"), hit,
            Effect<Destroy>("SkipeBroken", 0.4f, "check"), Effect<CoinBN>("CoinBonus"),
        };
    }

    static GameObject Enemy(string name, int index, float speed, System.Type move = null)
    {
        GameObject e = Prefab(name, "enemy", "Zombie");
        Renderer(e, name);
        Body(e);
        Box(e, 1f, 1.6f);
        ((zombieMove)e.AddComponent(move ?? typeof(zombieMove))).speed = speed;
        e.AddComponent<ZombieIndex>().zombieIndex = index;
        return e;
    }

    static GameObject Boss()
    {
        GameObject b = Prefab("Boss", "enemy", "Zombie");
        Renderer(b, "boss");
        Body(b);
        Box(b, 3f, 3f);
        // Kind 5 makes ZombieIndex set GameManager.isBossDie when a bullet hits it.
        b.AddComponent<ZombieIndex>().zombieIndex = 5;
        // birdPos sits 1.5 units left of the boss's centre.
        Go("birdPos", b).transform.localPosition = new Vector3(-1.5f, 0, 0);
        return b;
    }

    static GameObject GroundSpawner()
    {
        GameObject s = Prefab("GenPos");
        // A dynamic body with a solid box, so the spawner falls and rests on the ground.
        Body(s, false);
        // As tall as its zombie, so that the zombie it leaves stands on the ground.
        Box(s, 0.5f, 1.6f, false);
        s.AddComponent<GetGenPos>().Zombie = Enemy("GroundZombie", 1, 1.5f);
        return s;
    }
}
