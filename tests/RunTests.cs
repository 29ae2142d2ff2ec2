/*
 * Drives the "GamePlay" scene through GameTest helpers that load it, advance time, press named
 * buttons, touch objects and read saved prefs and UI text, then checks the running game: movement
 * and scrolling, jumping, guns and their bullet pools, temporary and special guns, coins, enemies
 * and the boss, damage and death, best distance and map changes. Each test sets the PlayerPrefs it
 * depends on before Load, because the game reads values such as GunIndex, ModeSelected, highScore
 * and totalKill once the scene starts. Many tests raise Game.life to 99 so that stray enemy hits
 * during long waits cannot end the run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : GameTest
{
    [Fact]
    public void PlayerRunsAndTheWorldFollows()
    {
        Load("GamePlay");
        Game.life = 99;
        // Start values are captured before any time passes so later asserts can measure movement
        // and tile spawning relative to them.
        float startX = Player.transform.position.x;
        int tiles = Object.FindObjectsOfType(typeof(Obj)).Length;
        Obj firstTile = One<Obj>();
        Wait(1);
        int distance = int.Parse(TextOf("Distance"));
        // After one second the on-screen distance must be 36 to 41, a window rather than an exact
        // value because it comes from simulated frames.
        Assert.InRange(distance, 36, 41);
        Wait(4.1f);
        // At 5.1 s in, the speed must have reached 5.15, compared to 3 decimal digits, and exactly
        // one more Obj tile must exist than at load.
        Assert.Equal(5.15f, PlayerMover.playerMove.playerSpeed, 3);
        Assert.Equal(tiles + 1, Object.FindObjectsOfType(typeof(Obj)).Length);
        Wait(5);
        Assert.True(Player.transform.position.x > startX + 40);
        // The camera may sit 0 to 6 units ahead of the player but never behind it.
        Assert.InRange(Camera.main.transform.position.x - Player.transform.position.x, 0, 6);
        // Unity's overloaded == reports a destroyed object as null, so this shows the first tile
        // was removed after about 10 s.
        Assert.True(firstTile == null);
        Assert.NotEqual(0f, Demo.mapDemo.backGround[Demo.indexMap1].GetComponent<Renderer>().sharedMaterial.mainTextureOffset.x);
        MapSprite tile = One<MapSprite>();
        // The tile's sprite must be the very instance stored for the current map index, not just
        // an equal one.
        Assert.Same(tile.mapBlock[Demo.indexMap1], tile.spr.sprite);
    }

    [Fact]
    public void JumpLeavesTheGroundAndHidesTheHint()
    {
        // The extra Load argument is also used by later tests that need a ground start, and the
        // first assert relies on it.
        Load("GamePlay", 1);
        Assert.True(PlayerMover.playerMove.isGround);
        float y = Player.transform.position.y;
        Press("GameManager.Jump 10");
        Wait(0.3f);
        Assert.False(PlayerMover.playerMove.isGround);
        Assert.True(Player.transform.position.y > y + 1);
        Assert.False(Game.jumptut.activeSelf);
        // Hiding the jump hint also stores jumpTut = 1 in prefs.
        Assert.Equal(1, Pref("jumpTut"));
        Wait(2);
        Assert.True(PlayerMover.playerMove.isGround);
    }

    [Fact]
    public void JetpackJumpFliesAtTheTopUntilPlayerDown()
    {
        PlayerPrefs.SetInt("GunIndex", 7);
        Load("GamePlay", 1);
        Game.life = 99;
        Press("GameManager.Jump 10");
        Wait(2);
        // With gun 7 the player ends a jump hovering at Game.offset, compared to one decimal
        // place, while the gun's Flare child stays lit until PlayerDown is pressed.
        Assert.Equal(Game.offset, Player.transform.position.y, 1);
        GameObject flare = Game.gunObj[7].transform.Find("Flare").gameObject;
        Assert.True(flare.activeInHierarchy);
        Press("GameManager.PlayerDown");
        Wait(2);
        Assert.True(PlayerMover.playerMove.isGround);
        Assert.False(flare.activeInHierarchy);
    }

    [Fact]
    public void ShootFiresTheEquippedGunsBulletAtItsMuzzle()
    {
        PlayerPrefs.SetInt("GunIndex", 1);
        Load("GamePlay", 1);
        Press("GameManager.StartShoot");
        // GameManager.obj2 is read as the bullet the last shot fired.
        GameObject bullet = GameManager.obj2;
        Assert.NotNull(bullet.GetComponent<FireFly>());
        Assert.True(bullet.activeSelf);
        Assert.True(Active<Daudan>() != null);
        Assert.False(Game.firetut.activeSelf);
        Assert.Equal(1, Pref("fireTut"));
        Press("GameManager.FinishShoot");
        // Finishing the shot must switch off the gun's animator.
        Assert.False(m16Gun.gun.anim.enabled);
    }

    [Fact]
    public void GunTableGivesEachGunItsBulletPool()
    {
        // Tables indexed by gun 0 to 8: the bullet component each gun's shot must carry and the
        // variant index that type's pool must report.
        System.Type[] bullets = { typeof(fireShowEff), typeof(FireFly), typeof(FireFly), typeof(FireFly), typeof(fireShowEff), typeof(FireBound), typeof(FireFly), typeof(FireBound), typeof(fireShowEff) };
        int[] variant = { 0, 0, 1, 2, 1, 1, 3, 0, 2 };
        for (int gun = 0; gun < 9; gun++)
        {
            PlayerPrefs.SetInt("GunIndex", gun);
            Load("GamePlay");
            Press("GameManager.StartShoot");
            Assert.NotNull(GameManager.obj2.GetComponent(bullets[gun]));
            // Each bullet type keeps its own static index, so the nested choice reads
            // FireFly.fireFlyIndex, FireBound.fireBoundIndex or, for the remaining type,
            // fireShowEff.currentIndex. For gun 5 that is FireBound with expected variant 1.
            int index = bullets[gun] == typeof(FireFly) ? FireFly.fireFlyIndex : bullets[gun] == typeof(FireBound) ? FireBound.fireBoundIndex : fireShowEff.currentIndex;
            Assert.Equal(variant[gun], index);
            Press("GameManager.FinishShoot");
        }
    }

    [Fact]
    public void QuestionBlockGivesAGunFor35Shots()
    {
        Load("GamePlay", 1);
        Game.life = 99;
        Touch(ItemGenerate.item.GenQuestionBlock());
        int gun = Pref("GunIndex");
        // The block must hand out one of guns 1 to 8, never the default gun 0, and the UI must
        // show that gun while gun 0 is hidden.
        Assert.InRange(gun, 1, 8);
        Assert.Equal(PlayerGetGun.randomGun, gun);
        Assert.True(Game.gunObj[gun].activeSelf && !Game.gunObj[0].activeSelf);
        Assert.True(Game.obj1.activeSelf);
        // Picking the gun freezes time behind a transparent panel, and play resumes after about a
        // second.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Game.transparentPanel.activeSelf);
        Wait(1.1f);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Game.transparentPanel.activeSelf);
        // 35 start/finish pairs use up the temporary gun, after which GunIndex returns to 0 and
        // obj1 is hidden.
        for (int shot = 0; shot < 35; shot++)
        {
            Press("GameManager.StartShoot");
            Press("GameManager.FinishShoot");
        }
        Assert.Equal(0, Pref("GunIndex"));
        Assert.True(Game.gunObj[0].activeSelf && !Game.gunObj[gun].activeSelf);
        Assert.False(Game.obj1.activeSelf);
    }

    [Fact]
    public void TemporaryGunRunningOutRestoresAJetpackOnTheGround()
    {
        PlayerPrefs.SetInt("GunIndex", 7);
        Load("GamePlay", 1);
        Game.life = 99;
        Touch(ItemGenerate.item.GenQuestionBlock());
        Wait(1.1f);
        // check is forced true first so that clearing it can be observed.
        Game.check = true;
        // With only one shot left, a single shot ends the temporary gun. Gun 7 is restored with
        // CanFly 0, the countdown shows, and ShotTime is refilled to 35.
        GunTime.thisGuntime.ShotTime = 1;
        Press("GameManager.StartShoot");
        Assert.Equal(7, Pref("GunIndex"));
        Assert.False(Game.check);
        Assert.Equal(0, Pref("CanFly"));
        Assert.True(Game.objCountDown.activeSelf);
        Assert.Equal(35, GunTime.thisGuntime.ShotTime);
    }

    [Fact]
    public void SpecialGunCountsDownThenRestoresThenPowersAgain()
    {
        PlayerPrefs.SetInt("GunIndex", 6);
        Load("GamePlay", 1);
        Game.life = 99;
        Assert.True(Game.objCountDown.activeSelf);
        GameObject zombie = EnemyGenerate.genzb.listObjPools[0];
        zombie.SetActive(true);
        // The zombie is put on the MS07A clone, and one 1/60 s step must be enough for it to be
        // removed.
        zombie.transform.position = Named("MS07A(Clone)").transform.position;
        Host.Step(1f / 60f);
        Assert.False(zombie.activeSelf);
        // At 13 s the countdown ends, the MS07A collider turns off and obj3 shows. At 16 s more,
        // obj3 goes and both the countdown and the collider are back.
        Wait(13);
        Assert.False(Game.objCountDown.activeSelf);
        Assert.False(ms07a.thisMs07.col.enabled);
        Assert.True(Game.obj3.activeSelf);
        Wait(16);
        Assert.False(Game.obj3.activeSelf);
        Assert.True(Game.objCountDown.activeSelf);
        Assert.True(ms07a.thisMs07.col.enabled);
    }

    [Fact]
    public void JetpackExpiryHandsThePlayerBackToPhysics()
    {
        PlayerPrefs.SetInt("GunIndex", 8);
        Load("GamePlay", 1);
        Game.life = 99;
        Press("GameManager.Jump 10");
        Wait(13);
        // After 13 s gun 8's flight has ended: CanFly is 1, check is cleared and the Rigidbody2D
        // is no longer kinematic.
        Assert.Equal(1, Pref("CanFly"));
        Assert.False(Game.check);
        Assert.False(Player.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(Game.obj3.activeSelf);
    }

    [Fact]
    public void CollectedCoinIsCountedAndSaved()
    {
        Load("GamePlay", 1);
        Game.life = 99;
        GameObject block = ItemGenerate.item.GenCoin();
        Host.Step(1f / 60f);
        // GenCoin gives a block whose CoinType holds several coins, and only an active one may be
        // touched, which is why a step runs first.
        GameObject coin = block.GetComponent<CoinType>().coin.First(c => c.activeSelf);
        Touch(coin);
        Assert.Equal(1, Pref("coinAchived"));
        Assert.Equal("1", TextOf("Coin"));
        Restart();
        // The coin total must survive Restart, showing it was written to prefs and not only to the
        // text.
        Assert.Equal(1, Pref("coinAchived"));
        Wait(0);
    }

    [Fact]
    public void EnemiesComeInNormalMode()
    {
        Load("GamePlay");
        Game.life = 99;
        Wait(4.5f);
        // At 4.5 s no GetGenPos is active, yet a GroundZombie clone is live. Walking zombies
        // appear by 6.5 s and birds by 11.5 s, while normal mode never shows a BossBird.
        Assert.True(Active<GetGenPos>() == null);
        Assert.Contains(Host.Live(), go => go.activeInHierarchy && go.name == "GroundZombie(Clone)");
        Wait(2);
        Assert.True(Active<zombieMove>() != null);
        Wait(5);
        Assert.True(Active<Bird>() != null);
        Assert.True(Active<BossBird>() == null);
    }

    [Fact]
    public void BossModeBringsTheBossAndItsBirdsAndTheBossReturns()
    {
        // ModeSelected 1 makes the scene start with an active Boss clone, and BossBird appears
        // after 2.1 s.
        PlayerPrefs.SetInt("ModeSelected", 1);
        Load("GamePlay");
        Game.life = 99;
        GameObject boss = Named("Boss(Clone)");
        Assert.True(boss.activeSelf);
        Wait(2.1f);
        Assert.True(Active<BossBird>() != null);
        Press("GameManager.StartShoot");
        // Moving the boss onto the fired bullet makes the next step register the hit.
        boss.transform.position = GameManager.obj2.transform.position;
        Host.Step(1f / 60f);
        Assert.False(boss.activeSelf);
        Assert.True(Game.isBossDie);
        // The dead boss is still away at 19 s and back by 20.1 s.
        Wait(19);
        Assert.False(boss.activeSelf);
        Wait(1.1f);
        Assert.True(boss.activeSelf);
    }

    [Fact]
    public void BulletKillsAnEnemyAndTheKillIsCounted()
    {
        // A stored total of 4 shows the kill is added to the saved count (giving 5) while the
        // on-screen Kill text counts this run only (giving "1").
        PlayerPrefs.SetInt("totalKill", 4);
        PlayerPrefs.SetInt("GunIndex", 3);
        Load("GamePlay", 1);
        Press("GameManager.StartShoot");
        GameObject zombie = EnemyGenerate.genzb.listObjPools[0];
        zombie.SetActive(true);
        zombie.transform.position = GameManager.obj2.transform.position;
        Host.Step(1f / 60f);
        Assert.False(zombie.activeSelf);
        Assert.False(GameManager.obj2.activeSelf);
        Assert.Equal("1", TextOf("Kill"));
        Assert.Equal(5, Pref("totalKill"));
        Assert.True(Active<Blood>() != null);
        GameObject hit = Active<IceBroken>();
        // The IceBroken effect appears at the zombie's position and is gone half a second later.
        Assert.Equal(zombie.transform.position, hit.transform.position);
        Wait(0.5f);
        Assert.False(hit.activeSelf);
    }

    [Fact]
    public void ThreeHitsEndTheRun()
    {
        Load("GamePlay", 1);
        GameObject zombie = EnemyGenerate.genzb.listObjPools[0];
        zombie.SetActive(true);
        Touch(zombie);
        // Each touch costs one life: 3 to 2 here, so heart 3 fades to alpha 85/255 ≈ 0.333
        // (checked to 3 digits) while heart 2 stays fully opaque.
        Assert.Equal(2, Game.life);
        Assert.Equal(85 / 255f, Game.liveHeart3.GetComponent<Image>().color.a, 3);
        Assert.Equal(1f, Game.liveHeart2.GetComponent<Image>().color.a);
        Assert.True(Game.bgInjury.activeSelf);
        Wait(0.3f);
        Assert.False(Game.bgInjury.activeSelf);
        // Between touches the zombie is moved 10 units up and one step is run before it is touched
        // again, and each touch still counts as a hit.
        zombie.transform.position += new Vector3(0, 10, 0);
        Host.Step(1f / 60f);
        Touch(zombie);
        Assert.Equal(85 / 255f, Game.liveHeart2.GetComponent<Image>().color.a, 3);
        zombie.transform.position += new Vector3(0, 10, 0);
        Host.Step(1f / 60f);
        Touch(zombie);
        Assert.Equal(0, Game.life);
        // Reaching 0 lives records dietime = 1 and creates a playerDead. After 1.6 s the dead
        // panel shows, hideAfterDie is hidden and time is frozen.
        Assert.Equal(1, Pref("dietime"));
        Assert.NotNull(One<playerDead>());
        Wait(1.6f);
        Assert.True(Game.deadPdanel.activeSelf);
        Assert.False(Game.hideAfterDie.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void FallingOutOfTheScreenEndsTheRunAtOnce()
    {
        Load("GamePlay", 1);
        // Dropping 20 units below the start, with one step, kills at once whatever the remaining
        // lives, so all hearts fade including heart 1.
        Player.transform.position += new Vector3(0, -20, 0);
        Host.Step(1f / 60f);
        Assert.Equal(0, Game.life);
        Assert.Equal(1, Pref("dietime"));
        Assert.True(Game.deadPdanel.activeSelf);
        Assert.False(Player.activeSelf);
        Assert.Equal(85 / 255f, Game.liveHeart1.GetComponent<Image>().color.a, 3);
    }

    [Fact]
    public void BestDistanceIsSavedAndANewRecordShown()
    {
        Load("GamePlay", 2);
        // After this load a best distance of 70 to 81 has already been stored.
        Assert.InRange(Pref("highScore"), 70, 81);
        Player.transform.position += new Vector3(0, -20, 0);
        Host.Step(1f / 60f);
        Assert.True(Game.newRecord.activeSelf);
    }

    [Fact]
    public void ShortRunKeepsTheOldBest()
    {
        // A stored best of 10000 is larger than any distance this run reaches, so it must remain
        // and no new-record banner may show.
        PlayerPrefs.SetInt("highScore", 10000);
        Load("GamePlay", 2);
        Assert.Equal(10000, Pref("highScore"));
        Player.transform.position += new Vector3(0, -20, 0);
        Host.Step(1f / 60f);
        Assert.False(Game.newRecord.activeSelf);
    }

    [Fact]
    public void MapChangesEvery34AndAHalfSeconds()
    {
        Load("GamePlay");
        Game.life = 99;
        // 34.5 s is the map period; the extra 0.75 s lands inside the change, while time is
        // frozen, the player's flash child is shown and no walking zombies remain.
        Wait(34.5f + 0.75f);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Game.transparentPanel.activeSelf);
        Assert.True(Player.transform.Find("flash_1_0").gameObject.activeSelf);
        Assert.True(Active<zombieMove>() == null);
        Wait(1);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Game.transparentPanel.activeSelf);
        Assert.False(Player.transform.Find("flash_1_0").gameObject.activeSelf);
        Assert.False(One<ScoreManager>().ChangeMapEff.activeSelf);
        // -1 sets every bit of the culling mask, so the camera renders all layers again after the
        // change.
        Assert.Equal(-1, Camera.main.cullingMask);
    }

    [Fact]
    public void AMapThatComesUpAgainIsDrawnOnceMoreAndOnlyTheSnowMapGetsSnow()
    {
        Load("GamePlay");
        GameObject effect = One<ScoreManager>().ChangeMapEff;
        int repeats = 0;
        for (int seed = 0; seed < 40; seed++)
        {
            // The seed is set, two draws of 0 to 4 are made, and then the same seed is set again,
            // so ChangeFinish sees the same sequence the test predicted.
            UnityEngine.Random.InitState(seed);
            int first = UnityEngine.Random.Range(0, 5);
            int second = UnityEngine.Random.Range(0, 5);
            Demo.indexMap1 = 2;
            repeats += first == 2 ? 1 : 0;
            UnityEngine.Random.InitState(seed);
            effect.SetActive(true);
            effect.GetComponent<ChangeMap>().ChangeFinish();
            // With the current map set to 2, the first draw is used unless it is 2, and then the
            // second. For example first = 2, second = 4 gives map 4.
            Assert.Equal(first != 2 ? first : second, Demo.indexMap1);
            // Snow may be active only on map 3, and rain never on map 3.
            Assert.False(Demo.mapDemo.snow.activeSelf && Demo.indexMap1 != 3);
            Assert.False(Demo.mapDemo.rain.activeSelf && Demo.indexMap1 == 3);
        }
        // At least one of the 40 seeds must hit the repeat case, so the second-draw branch is
        // actually exercised.
        Assert.True(repeats > 0);
    }
}
