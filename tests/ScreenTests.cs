/*
 * Checks the screens around the battles by building each screen's objects, calling its button
 * methods, pressing keys and running frames. It then reads PlayerPrefs, the loaded level, texts
 * and active flags. Screens that a level load must rebuild are built in Engine.Register for that
 * level index and captured into locals, so the test calls into the instance that the load created.
 * PlayerPrefs links the screens. EnableScene carries the chosen level into battle, levelLock
 * limits which levels open, allmoney and the upgrade keys tie the shop to the units, and bools
 * holds the mute choice.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level select, battle controller, result and menu screens, shop, spawners, effects, hero and exit.</summary>
public class ScreenTests : EngineTest
{
    [Fact]
    public void LevelSelectHidesUnlockedCoversAndLoadsOnlyUnlockedLevels()
    {
        // A levelLock of 2 hides the first three covers and shows the fourth. LoadLevel4 is
        // refused, while LoadLevel3 opens scene 1 with EnableScene 2, so level n is saved as n -
        // 1.
        PlayerPrefs.SetInt("levelLock", 2);
        LoadLevel select = null;
        GameObject[] covers = null, pages = null;
        Engine.Register(2, () =>
        {
            covers = Objects(4);
            pages = Objects(2);
            select = Add<LoadLevel>("levels").Set("game", covers).Set("canvas1", pages[0]).Set("canvas2", pages[1]);
            select.gameObject.AddComponent<AudioSource>();
        });
        Engine.Load(2);
        Engine.Frame();
        Assert.Equal(new[] { false, false, false, true }, covers.Select(c => c.activeSelf));
        // Arrow shows the second page and hides the first, and Arrow2 switches them back.
        select.Arrow();
        Assert.Equal(new[] { false, true }, pages.Select(p => p.activeSelf));
        select.Arrow2();
        Assert.Equal(new[] { true, false }, pages.Select(p => p.activeSelf));

        select.LoadLevel4();
        Engine.Frame();
        Assert.Equal(2, Application.loadedLevel);
        Assert.False(PlayerPrefs.HasKey("EnableScene"));

        select.LoadLevel3();
        Engine.Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("EnableScene"));

        // Reloading runs the builder again, so select holds a fresh instance before LoadLevel1
        // saves 0.
        Engine.Load(2);
        select.LoadLevel1();
        Engine.Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(0, PlayerPrefs.GetInt("EnableScene"));
    }

    [Fact]
    public void BattleControllerShowsTheLevelEarnsPointsBuysUnitsPausesMutesAndGoesBack()
    {
        PlayerPrefs.SetInt("EnableScene", 1);
        PlayerPrefs.SetInt("levelLock", 5);
        var layouts = Objects(2, false);
        var covers = Objects(3);
        var buttons = Objects(4);
        var texts = Texts(2);
        var controller = Add<InstantiateScript>("controller")
            .Set("score1", 10).Set("maxScore", 30).Set("price1", 15).Set("price2", 10).Set("price3", 10).Set("price4", 10)
            .Set("warrior", Engine.Prefab(new GameObject("warrior"))).Set("sniper", Engine.Prefab(new GameObject("sniper")))
            .Set("officer", Engine.Prefab(new GameObject("officer"))).Set("grenader", Engine.Prefab(new GameObject("grenadier")))
            .Set("pause", buttons[0]).Set("play", buttons[1]).Set("MuteButtonPic", buttons[2]).Set("VolumeButtonPic", buttons[3])
            .Set("Textbox", texts[0]).Set("levleltextbox", texts[1]).Set("mas", layouts).Set("core", covers);
        var audio = controller.gameObject.AddComponent<AudioSource>();
        // Units bought later appear at this position, x -8.
        controller.transform.position = new Vector3(-8, 1);

        // After 5 seconds the text shows Level1 for EnableScene 1, the second layout is shown and
        // the first cover is hidden. Points have risen from score1 10 to maxScore 30 and stopped
        // there.
        Engine.Run(5);
        Assert.Equal("Level1", texts[1].text);
        Assert.Equal(new[] { false, true }, layouts.Select(l => l.activeSelf));
        Assert.Equal(new[] { false, true, true }, covers.Select(c => c.activeSelf));
        Assert.Equal("30", texts[0].text);

        // Escape sets timeScale to 0 and shows the pause button while hiding play.
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { true, false }, buttons.Take(2).Select(b => b.activeSelf));

        // These purchases start from 30 points. The warrior at 15 leaves 15 and the sniper at 10
        // leaves 5. The officer at 10 and the second warrior at 15 are both refused, so one
        // warrior and one sniper exist.
        controller.InstWarrior();
        controller.InstSniper();
        controller.InstOfficer();
        controller.InstWarrior();
        Assert.Equal(-8, Engine.Scene.Single(o => o.name == "warrior(Clone)").transform.position.x);
        Assert.Equal(1, Count("sniper(Clone)"));
        Assert.Equal(0, Count("officer(Clone)"));
        // Points stay at 5 for the 3 paused seconds, and 1.1 seconds after Resume they have
        // reached 15.
        Engine.Run(3);
        Assert.Equal("5", texts[0].text);
        controller.Resume();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new[] { false, true }, buttons.Take(2).Select(b => b.activeSelf));
        Engine.Run(1.1f);
        Assert.Equal("15", texts[0].text);

        // Mute silences the AudioSource and saves bools as 1, and Back loads scene 0.
        controller.Mute();
        Assert.True(audio.mute);
        Assert.Equal(1, PlayerPrefs.GetInt("bools"));
        controller.Back();
        Engine.Frame();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void VictoryScreenPaysOutOnceRaisesTheLockCountsUpAndAdsDoubleTheReward()
    {
        PlayerPrefs.SetInt("allmoney", 100);
        PlayerPrefs.SetInt("EnableScene", 2);
        PlayerPrefs.SetInt("levelLock", 2);
        LoadScene result = null;
        Text reward = null;
        GameObject adsButton = null;
        Engine.Register(3, () =>
        {
            reward = Add<Text>("reward");
            adsButton = new GameObject("ads");
            result = Add<LoadScene>("result").Set("level", 3).Set("Value", reward).Set("AdsButton", adsButton);
            result.gameObject.AddComponent<AudioSource>();
        });
        Engine.Load(3);
        // Loading the result screen for level index 2 pays the 1400 reward once, taking 100 to
        // 1500. Because that index equals the lock of 2, the lock rises to 3, and the counter key
        // reaches 1.
        Engine.Run(2.5f);
        Assert.Equal(1500, PlayerPrefs.GetInt("allmoney"));
        Assert.Equal(3, PlayerPrefs.GetInt("levelLock"));
        Assert.Equal("1400", reward.text);
        Assert.Equal(1, PlayerPrefs.GetInt("counter"));

        // Ads pays the 1400 again, taking 1500 to 2900, shows 2800 and hides its button.
        result.Ads();
        Assert.Equal(2900, PlayerPrefs.GetInt("allmoney"));
        Assert.Equal("2800", reward.text);
        Assert.False(adsButton.activeSelf);

        // A replay of an easier level pays its own reward and leaves the lock where it was.
        PlayerPrefs.SetInt("EnableScene", 0);
        // Level index 0 pays 1000, taking 2900 to 3900.
        Engine.Load(3);
        Engine.Frame();
        Assert.Equal(3900, PlayerPrefs.GetInt("allmoney"));
        Assert.Equal(3, PlayerPrefs.GetInt("levelLock"));

        // NextLevel loads scene 1 and raises EnableScene from 0 to 1. At 25 it loads scene 0
        // instead, and Restart reloads scene 1.
        result.NextLevel();
        Engine.Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("EnableScene"));
        PlayerPrefs.SetInt("EnableScene", 25);
        result.NextLevel();
        Engine.Frame();
        Assert.Equal(0, Application.loadedLevel);
        result.Restart();
        Engine.Frame();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MenuKeepsMuteTogglesItPlaysCreditsAndNavigates()
    {
        // A saved bools of 1 means muted, so the first frame mutes the audio and shows the mute
        // picture.
        PlayerPrefs.SetInt("bools", 1);
        var pics = Objects(2);
        var credits = new[] { new GameObject("button").AddComponent<Animator>(), new GameObject("panel").AddComponent<Animator>() };
        var menu = Add<LoadScene>("menu").Set("level", 1).Set("MuteButtonPic", pics[0]).Set("VolumeButtonPic", pics[1])
            .Set("anim", credits[0].gameObject).Set("anim2", credits[1].gameObject);
        var audio = menu.gameObject.AddComponent<AudioSource>();
        Engine.Frame();
        Assert.True(audio.mute);
        Assert.Equal(new[] { true, false }, pics.Select(p => p.activeSelf));

        // Mute flips the choice: it unmutes, saves bools as 0 and swaps the two pictures.
        menu.Mute();
        Assert.False(audio.mute);
        Assert.Equal(0, PlayerPrefs.GetInt("bools"));
        Assert.Equal(new[] { false, true }, pics.Select(p => p.activeSelf));
        menu.Credits();
        Assert.Equal("ButtonAnim", credits[0].state);
        Assert.Equal("PanelAnim", credits[1].state);

        // SceneLoad opens scene 2, and Shop and ShopLoad both open scene 4.
        menu.SceneLoad();
        Engine.Frame();
        Assert.Equal(2, Application.loadedLevel);
        menu.Shop();
        Engine.Frame();
        Assert.Equal(4, Application.loadedLevel);
        Engine.Load(0);
        menu.ShopLoad();
        Engine.Frame();
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void ShopUpgradesTheChosenUnitUntilCoinsOrLevelsRunOutAndKeepsItsPrices()
    {
        PlayerPrefs.SetInt("allmoney", 500);
        AllMoneyInGame shop = null;
        Text coins = null;
        Text[] levels = null, prices = null;
        GameObject[] panels = null;
        Engine.Register(4, () =>
        {
            coins = Add<Text>("coins");
            levels = Texts(4);
            prices = Texts(4);
            panels = Objects(4, false);
            // maxvalue 2 caps each unit at two levels even though the text shows /10. Each price
            // doubles per level bought, so the warrior's 100 becomes 400 after two levels and the
            // sniper's 150 becomes 300 after one.
            shop = Add<AllMoneyInGame>("shop").Set("Textbox", coins).Set("maxvalue", 2).Set("mas", panels).Set("textmas", levels)
                .Set("stringmas", new[] { "warlvl", "sniplvl", "offlvl", "grenlvl" }).Set("coast", new float[] { 100, 150, 200, 250 })
                .Set("costmas", prices);
            shop.gameObject.AddComponent<AudioSource>();
        });
        Engine.Load(4);
        Engine.Frame();
        Assert.Equal("500", coins.text);
        Assert.EndsWith(" 150", prices[1].text);
        Assert.Equal("Lvl 0 /10", levels[0].text);

        shop.WarrorUpgrade();
        Assert.Equal(new[] { true, false, false, false }, panels.Select(p => p.activeSelf));
        shop.Upgrade();
        shop.Upgrade();
        shop.Upgrade(); // the warrior is at the maximum level now
        // Two levels cost 100 and 200, so 500 - 300 leaves 200. Each level adds 1 to warUP_I and 2
        // to warUP_F.
        Assert.Equal(200, PlayerPrefs.GetInt("allmoney"));
        Assert.Equal("Lvl 2 /10", levels[0].text);
        Assert.Equal("Price 400", prices[0].text);
        Assert.Equal(2, PlayerPrefs.GetInt("warUP_I"));
        Assert.Equal(4f, PlayerPrefs.GetFloat("warUP_F"));

        // The sniper's first level costs 150, leaving 50, so the officer's purchase fails and
        // offlvl stays 0, with only the officer's panel shown.
        shop.SniperUpgrade();
        shop.Upgrade();
        shop.OfficerUpgrade();
        shop.Upgrade(); // 50 coins do not pay 200
        Assert.Equal(new[] { false, false, true, false }, panels.Select(p => p.activeSelf));
        Assert.Equal("50", coins.text);
        Assert.Equal(2, PlayerPrefs.GetInt("snipUP_I"));
        Assert.Equal(0, PlayerPrefs.GetInt("offlvl"));

        // After a reload the sniper's price and level are read back from PlayerPrefs.
        Engine.Load(4);
        Engine.Frame();
        Assert.EndsWith(" 300", prices[1].text);
        Assert.Equal("Lvl 1 /10", levels[1].text);
        shop.Back();
        Engine.Frame();
        Assert.Equal(0, Application.loadedLevel);

        Engine.Load(4);
        // Pressing R in the shop clears the saved data, including allmoney.
        Engine.Press(KeyCode.R);
        Engine.Frame();
        Assert.False(PlayerPrefs.HasKey("allmoney"));
    }

    [Fact]
    public void EnemiesArriveEveryFourSecondsAfterTenAndOnEachPressOfG()
    {
        // Simple spawns a rifleman at 10 seconds and then every 4 seconds, while
        // InstantiateenemyScript spawns one rifleman per press of G.
        Add<Simple>("spawner").Set("war", Engine.Prefab(new GameObject("rifleman")));
        Add<InstantiateenemyScript>("keyed").Set("enemyWarrior", Engine.Prefab(new GameObject("rifleman2")));
        Engine.Run(9.9f);
        Assert.Equal(0, Count("rifleman(Clone)"));
        Engine.Run(0.2f);
        Assert.Equal(1, Count("rifleman(Clone)"));
        Engine.Run(4);
        Assert.Equal(2, Count("rifleman(Clone)"));

        // Holding G for a second makes one clone, and a fresh press after release makes the
        // second, so a held key spawns only once.
        Engine.Press(KeyCode.G);
        Engine.Run(1);
        Engine.Release(KeyCode.G);
        Engine.Press(KeyCode.G);
        Engine.Frame();
        Assert.Equal(2, Count("rifleman2(Clone)"));
    }

    [Fact]
    public void GrenadeBurstPlaysAndGoesAfterTwoSecondsAndBulletAfterFive()
    {
        var burst = Add<gren>("burst");
        var particles = burst.gameObject.AddComponent<ParticleSystem>();
        burst.gameObject.AddComponent<CircleCollider2D>();
        var bullet = Add<BulletScript>("bullet");
        // The burst plays its particles and is destroyed between 1.9 and 2.1 seconds, and the
        // bullet between 4.9 and 5.1.
        Engine.Run(1.9f);
        Assert.True(particles.isPlaying);
        Assert.True(burst != null);
        Engine.Run(0.2f);
        Assert.True(burst == null);
        Engine.Run(2.8f);
        Assert.True(bullet != null);
        Engine.Run(0.2f);
        Assert.True(bullet == null);
    }

    [Fact]
    public void HeroWalksOnTheAxisRunsWhileMovingAndDiesOfDamage()
    {
        var hero = Add<walk>("hero").Set("Speed", 2).Set("HP", 5);
        var animator = hero.gameObject.AddComponent<Animator>();
        // An axis of 1 at Speed 2 moves the hero 2 in a second and sets Go12, and an axis of 0
        // clears it.
        Engine.Axis("Horizontal", 1);
        Engine.Run(1);
        Assert.Equal(2, hero.transform.position.x, 3);
        Assert.True(animator.GetBool("Go12"));
        Engine.Axis("Horizontal", 0);
        Engine.Frame();
        Assert.False(animator.GetBool("Go12"));

        // Damage of 3 and then 2 takes HP from 5 to 2 and then to 0, which destroys the hero.
        hero.DmageMe(3);
        Engine.Frame();
        Assert.Equal(2, hero.HP);
        hero.DmageMe(2);
        Engine.Frame();
        Assert.True(hero == null);
    }

    [Fact]
    public void ExitQuitsAndNoFrameRunsAfter()
    {
        var exit = Add<ExitScriprt>("exit");
        var hero = Add<walk>("hero").Set("Speed", 2).Set("HP", 5);
        hero.gameObject.AddComponent<Animator>();
        Engine.Axis("Horizontal", 1);
        exit.Exit();
        // After Exit the frames no longer run, so the hero stays at 0 despite an axis of 1.
        Engine.Run(1);
        Assert.True(Engine.HasQuit);
        Assert.Equal(0, hero.transform.position.x);
    }
}
