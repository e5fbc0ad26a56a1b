/*
 * Builds small combat scenes by hand and runs the Engine clock over them to check the game's guns,
 * health scripts, level ends, camera, drag buttons and guard posts. Unit and Child place parts the
 * way a scene would: a tagged unit on its side's layer, and an animated child used as a muzzle or
 * drop point. Each test first seeds PlayerPrefs, because the scripts read the level index and
 * upgrade values from there. It then wires fields through Set and advances time with Engine.Frame
 * or Engine.Run before asserting. Allies and enemies sit on separate layers, and each gun's mask
 * is the other side's layer.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Units, guns, trenches, health, the level's ends, the camera and guard posts, placed as a scene places them.</summary>
public class CombatTests : EngineTest
{
    /// <summary>
    /// Layer numbers for the two sides. Guns get 1 &lt;&lt; the opposing layer as their mask, and
    /// the local Gun helper derives the opposing layer as Allies + Enemies - layer, so 8 maps to 9
    /// and 9 maps to 8.
    /// </summary>
    const int Allies = 8, Enemies = 9;

    /// <summary>
    /// The tag is set on the component as well as used for the name, the layer decides which masks
    /// can see the unit, and the kinematic Rigidbody2D keeps it where it is placed unless its own
    /// script moves it.
    /// </summary>
    static T Unit<T>(string tag, float x, float y, int layer) where T : Component, new()
    {
        var unit = Add<T>(tag);
        unit.tag = tag;
        unit.gameObject.layer = layer;
        unit.transform.position = new Vector3(x, y);
        unit.gameObject.AddComponent<Animator>();
        unit.gameObject.AddComponent<BoxCollider2D>();
        unit.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
        return unit;
    }

    /// <summary>
    /// The child keeps an Animator and sits at a local offset under parent. Tests pass its
    /// transform as a gunpoint, so the sign of x picks the muzzle side: +0.6 for right-facing guns
    /// and -0.6 for left-facing ones.
    /// </summary>
    static GameObject Child(Component parent, float x, float y = 0)
    {
        var child = new GameObject("child");
        child.AddComponent<Animator>();
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(x, y);
        return child;
    }

    /// <summary>
    /// An allied warrior with 10 HP whose Officer field holds a prefab with a GermOfficerHp buff of
    /// 5. The health test expects that buff to be added once when an officer meets the warrior.
    /// </summary>
    static GermansHpScript Infantry(float x, float y)
    {
        var officer = Engine.Prefab(new GameObject("officer"));
        officer.AddComponent<GermOfficerHp>().Set("buff", 5);
        return Unit<GermansHpScript>("Ally.warrior", x, y, Allies).Set("HP", 10).Set("Officer", officer);
    }

    [Fact]
    public void WarriorWalksIntoRangeAndShootsWithTheShopsDamageUpgrade()
    {
        // 100 coins and level index 3 are saved first, so one warrior level at a price of 100 is
        // affordable and the enemy later spawns with its level-3 health.
        PlayerPrefs.SetInt("allmoney", 100);
        PlayerPrefs.SetInt("EnableScene", 3);
        var shop = Add<AllMoneyInGame>("shop").Set("Textbox", Add<Text>("coins")).Set("maxvalue", 10).Set("mas", Objects(1))
            .Set("textmas", Texts(1)).Set("stringmas", new[] { "warlvl" }).Set("coast", new float[] { 100, 100, 100, 100 }).Set("costmas", Texts(4));
        shop.gameObject.AddComponent<AudioSource>();
        // A frame runs before WarrorUpgrade selects the warrior and Upgrade buys a level.
        Engine.Frame();
        shop.WarrorUpgrade();
        shop.Upgrade();

        // The upgrade bought above is held in PlayerPrefs, so it carries into the battle loaded
        // here.
        Engine.Load(1);
        var enemy = Unit<BritichHPscript>("Enemy", 10, 0, Enemies);
        var warrior = Unit<FireScript>("Ally.warrior", 0, 0, Allies);
        warrior.Set("gunpoint", Child(warrior, 0.6f).transform).Set("speed", 1).Set("dist", 3).Set("dist2", 3).Set("firerate", 1)
            .Set("damage", 2).Set("layer", 1 << Enemies);
        // At speed 1 the warrior walks toward the enemy at x 10 until its range of 3 reaches it,
        // halts short of it and then fires once a second.
        Engine.Run(6.5f);
        Assert.InRange(warrior.transform.position.x, 5.9f, 5.95f);
        Assert.Equal(2, enemy.HP); // 5 HP at level 3, less 2 damage and the upgrade's 1
        // One more hit takes the remaining 2 HP to zero, and the enemy is destroyed; a destroyed
        // Unity object compares equal to null.
        Engine.Run(1);
        Assert.True(enemy == null);
    }

    [Fact]
    public void SniperAndGrenadierStopToShootAndThrowWhileAnOfficerWithNothingInRangeWalksOn()
    {
        // Level index 1 fixes the trench's health, and a snipUP_I of 2 is the sniper's extra
        // damage per shot.
        PlayerPrefs.SetInt("EnableScene", 1);
        PlayerPrefs.SetInt("snipUP_I", 2);
        var trench = Unit<BritichHPscript>("Trench", 6, 0, Enemies);
        var sniper = Unit<GermSnipFire>("Ally.sniper", 0, 0, Allies);
        sniper.Set("gunpoint", Child(sniper, 0.6f).transform).Set("speed", 1).Set("dist", 4).Set("dist2", 4).Set("firerate", 1)
            .Set("damage", 3).Set("layer", 1 << Enemies);

        // This enemy is far beyond the officer's range of 3, so the officer should keep walking
        // and the enemy should keep its level-1 health of 3.
        var farEnemy = Unit<BritichHPscript>("Enemy", 20, 3, Enemies);
        var officer = Unit<GermOfficerFire>("Ally.officer", 0, 3, Allies);
        officer.Set("gunpoint", Child(officer, 0.6f).transform).Set("speed", 1).Set("dist", 3).Set("dist2", 3).Set("firerate", 1)
            .Set("damage", 3).Set("layer", 1 << Enemies);

        // This enemy stands 3 units ahead of the grenadier, inside its range, so the grenadier
        // should stay put and throw the grenade prefab rather than walk.
        Unit<BritichHPscript>("Enemy", 3, 6, Enemies);
        var grenade = Engine.Prefab(new GameObject("grenade"));
        grenade.AddComponent<Rigidbody2D>();
        var grenadier = Unit<GermGrenFire>("Ally.gren", 0, 6, Allies);
        grenadier.Set("gunpoint", Child(grenadier, 0.6f).transform).Set("point2", Child(grenadier, 0.5f, 0.5f).transform)
            .Set("grenade", grenade).Set("dist", 3).Set("dist2", 3).Set("firerate", 1).Set("speed", 1)
            .Set("rightForce", 100).Set("upForce", 300).Set("layer", 1 << Enemies);

        // In 1.1 seconds each gun gets its first shot. The sniper moves only about 0.9 before the
        // trench is in range, while the officer walks the full 1.1 at speed 1.
        Engine.Run(1.1f);
        Assert.InRange(sniper.transform.position.x, 0.85f, 0.95f);
        Assert.Equal(7, trench.HP); // 12 HP at level 1, less 3 damage and the upgrade's 2
        Assert.Equal(0, grenadier.transform.position.x);
        var thrown = Engine.Scene.Single(o => o.name == "grenade(Clone)").GetComponent<Rigidbody2D>();
        // The thrown clone's velocity is checked against the rightForce of 100 and upForce of 300
        // set on the grenadier.
        Assert.Equal(2, thrown.velocity.x, 3);
        Assert.InRange(thrown.velocity.y, 5, 6);
        Assert.Equal(1.1f, officer.transform.position.x, 3);
        Assert.Equal(3, farEnemy.HP);
        // An empty Engine.Errors shows that none of the scripts raised an error during the run.
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AlliedHealthTakesTheShopBonusAnOfficersBuffOnceAndGoesAtZero()
    {
        // These are saved health bonuses per unit type, each added to its unit's 10 HP in the
        // first frame. The sniper keeps the half point and reaches 12.5, but the officer's 3.7 and
        // the grenadier's 4.2 give 13 and 14, so for them only the whole part counts.
        PlayerPrefs.SetFloat("warUP_F", 2);
        PlayerPrefs.SetFloat("snipUP_F", 2.5f);
        PlayerPrefs.SetFloat("offUP_F", 3.7f);
        PlayerPrefs.SetFloat("grenUP_F", 4.2f);
        var warrior = Infantry(0, 0);
        var sniper = Unit<GermSnipHp>("Ally.sniper", 0, 5, Allies).Set("HP", 10);
        var officer = Unit<GermOfficerHp>("Ally.officer", 5, 0, Allies).Set("HP", 10);
        // The officer's collider is a trigger, so moving it onto the warrior raises the contact
        // that applies the buff.
        officer.GetComponent<BoxCollider2D>().isTrigger = true;
        var grenadier = Unit<GermGrenHP>("Ally.gren", 0, 10, Allies).Set("HP", 10);
        Engine.Frame();
        Assert.Equal(new[] { 12, 12.5f, 13, 14 }, new[] { warrior.HP, sniper.HP, officer.HP, grenadier.HP });

        // The officer enters, leaves and enters again, yet the warrior ends at 17, which is 12
        // plus one buff of 5, so a repeat contact adds nothing.
        officer.transform.position = new Vector3(0.5f, 0);
        Engine.Frame();
        officer.transform.position = new Vector3(5, 0);
        Engine.Frame();
        officer.transform.position = new Vector3(0.5f, 0);
        Engine.Frame();
        Assert.Equal(17, warrior.HP);

        // With every HP at 0, each health script destroys its unit on the next frame.
        warrior.HP = sniper.HP = officer.HP = grenadier.HP = 0;
        Engine.Frame();
        Assert.True(warrior == null && sniper == null && officer == null && grenadier == null);
    }

    [Fact]
    public void EnemyGunsShootTheAlliesInTheirRayByTagAndAWalkerWithNothingInRangeAdvances()
    {
        PlayerPrefs.SetInt("EnableScene", 2);
        var gren1 = Unit<GermGrenHP>("Ally.gren", 2, 0, Allies).Set("HP", 10);
        // The rifleman faces left, with its gunpoint at -0.6 and a herospeed of -1. The grenadier
        // 3 units away is within its range, so it should hold at x 5 and shoot rather than walk.
        var rifleman = Unit<BritishFireScript>("Enemy", 5, 0, Enemies);
        rifleman.Set("gunpoint", Child(rifleman, -0.6f).transform).Set("dist", 3).Set("dist2", 3).Set("firerate", 1).Set("herospeed", -1)
            .Set("layer", 1 << Allies);

        var gren2 = Unit<GermGrenHP>("Ally.gren", 2, 3, Allies).Set("HP", 10);
        var sniper = Unit<FranSnipFire>("Enemy", 0, 3, Enemies);
        sniper.Set("gunpoint", Child(sniper, 0.6f).transform).Set("dist", 3).Set("dist2", 3).Set("firerate", 1).Set("layer", 1 << Allies);

        var warrior = Infantry(3, 6);
        // hero points to the gunner's own object, and its damage of 3 is what the warrior at x 3
        // loses.
        var gunner = Unit<rayvastScript>("Enemy", 5, 6, Enemies);
        gunner.Set("hero", gunner.gameObject).Set("dist", 3).Set("dist2", 3).Set("firerate", 1).Set("damage", 3).Set("layer", 1 << Allies);

        var officer = Unit<GermOfficerHp>("Ally.officer", 2, 9, Allies).Set("HP", 10);
        var trench = Unit<trenchFire>("Trench", 5, 9, Enemies);
        // The trench is given the child object itself rather than its transform, and its damage of
        // 4 is what the officer loses.
        trench.Set("gunpoint", Child(trench, -0.6f)).Set("dist2", 3).Set("firerate", 1).Set("damage", 4).Set("layer", 1 << Allies);

        var marksman = Unit<GermSnipHp>("Ally.sniper", 2, 12, Allies).Set("HP", 10);
        var guard = Unit<GuardFire>("Guard", 0, 12, Enemies);
        guard.Set("gunpoint", Child(guard, 0.6f).transform).Set("dist", 3).Set("firerate", 1).Set("layer", 1 << Allies);

        var walker = Unit<BritishFireScript>("Enemy", 5, 15, Enemies);
        walker.Set("gunpoint", Child(walker, -0.6f).transform).Set("dist", 3).Set("dist2", 3).Set("firerate", 1).Set("herospeed", -1)
            .Set("layer", 1 << Allies);

        // The losses after 1.5 seconds are 3 each for the first grenadier, the warrior and the
        // marksman, 4 for the officer and 6 for the second grenadier; the guns with no damage set
        // here use their own value.
        Engine.Run(1.5f);
        Assert.Equal(new[] { 7, 4, 7, 6, 7f }, new[] { gren1.HP, gren2.HP, warrior.HP, officer.HP, marksman.HP });
        Assert.Equal(5, rifleman.transform.position.x);
        // The walker has nothing in range, so at herospeed -1 for 1.5 seconds it moves from 5 to
        // 3.5.
        Assert.Equal(3.5f, walker.transform.position.x, 3);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AtTheFirstLevelEachGunDamagesWhatItsFireRangeFindsPastItsOtherRange()
    {
        // Places a gun on a row, either at x 0 facing right or at x 4 facing left, on its side's
        // layer with the other side as its mask. dist 5 reaches across the 4-unit gap, and dist2
        // is 2.
        T Gun<T>(string tag, float y, bool right) where T : Component, new()
        {
            int layer = tag == "Enemy" ? Enemies : Allies;
            var gun = Unit<T>(tag, right ? 0 : 4, y, layer);
            return gun.Set("gunpoint", Child(gun, right ? 0.6f : -0.6f).transform).Set("dist", 5).Set("dist2", 2).Set("firerate", 1)
                .Set("layer", 1 << (Allies + Enemies - layer));
        }
        // PlayerPrefs start empty, so this runs at level index 0, and each enemy faces one
        // right-facing allied gun of damage 1 on its own row.
        var enemies = new[] { 0, 3, 6 }.Select(y => Unit<BritichHPscript>("Enemy", 4, y, Enemies)).ToArray();
        Gun<FireScript>("Ally.warrior", 0, true).Set("damage", 1);
        Gun<GermSnipFire>("Ally.sniper", 3, true).Set("damage", 1);
        Gun<GermOfficerFire>("Ally.officer", 6, true).Set("damage", 1);

        var grenadier = Unit<GermGrenHP>("Ally.gren", 0, 9, Allies).Set("HP", 10);
        Gun<BritishFireScript>("Enemy", 9, false);
        var officer = Unit<GermOfficerHp>("Ally.officer", 4, 12, Allies).Set("HP", 10);
        Gun<FranSnipFire>("Enemy", 12, true);
        var warrior = Infantry(0, 15);
        var gunner = Unit<rayvastScript>("Enemy", 4, 15, Enemies);
        gunner.Set("hero", gunner.gameObject).Set("dist", 5).Set("dist2", 2).Set("firerate", 1).Set("damage", 3).Set("layer", 1 << Allies);
        var marksman = Unit<GermSnipHp>("Ally.sniper", 4, 18, Allies).Set("HP", 10);
        var guard = Unit<GuardFire>("Guard", 0, 18, Enemies);
        guard.Set("gunpoint", Child(guard, 0.6f).transform).Set("dist", 5).Set("firerate", 1).Set("layer", 1 << Allies);

        // After 1.1 seconds each enemy is at 1 HP. Of the allies, the grenadier ends at 9, the
        // officer at 6, the warrior at 7 and the marksman at 9.
        Engine.Run(1.1f);
        Assert.Equal(new[] { 1, 1, 1 }, enemies.Select(e => e.HP));
        Assert.Equal(new[] { 9, 6, 7, 9f }, new[] { grenadier.HP, officer.HP, warrior.HP, marksman.HP });
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EnemyHealthFollowsTheLevelLeavesWrecksAndAGrenadeEndsABunker()
    {
        // At level index 1 the health scripts give an enemy 3 and a trench 12, while the bunker
        // keeps the 4 set here.
        PlayerPrefs.SetInt("EnableScene", 1);
        var wreck = Engine.Prefab(new GameObject("wreck"));
        var enemy = Unit<BritichHPscript>("Enemy", 0, 0, Enemies);
        var trench = Unit<BritichHPscript>("Trench", 3, 0, Enemies).Set("destr", wreck);
        var bunker = Unit<BritichHPscript>("Bunker", 6, 0, Enemies).Set("HP", 4).Set("destr2", wreck);
        var guard = Unit<GuardHP>("Guard", 9, 0, Enemies).Set("HP", 1).Set("destr", wreck);
        Engine.Frame();
        Assert.Equal(new[] { 3, 12, 4 }, new[] { enemy.HP, trench.HP, bunker.HP });

        // A trench and a guard at zero are destroyed, and each leaves a wreck clone at its own x,
        // 3 and 9.
        trench.HP = guard.HP = 0;
        Engine.Frame();
        Assert.True(trench == null && guard == null);
        Assert.Equal(new[] { 3f, 9 }, Engine.Scene.Where(o => o.name == "wreck(Clone)").Select(o => o.transform.position.x));

        // A kinematic trigger tagged Ally.grenade is placed over the bunker at x 6, which is what
        // sets off the bunker.
        var grenade = Add<CircleCollider2D>("Ally.grenade");
        grenade.tag = "Ally.grenade";
        grenade.isTrigger = true;
        grenade.transform.position = new Vector3(6, 0.5f);
        grenade.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
        Engine.Frame();
        // The grenade's touch adds a third wreck in the same frame, while the bunker itself is
        // destroyed only between 1.6 and 1.8 seconds later.
        Assert.Equal(3, Count("wreck(Clone)"));
        Engine.Run(1.6f);
        Assert.True(bunker != null);
        Engine.Run(0.2f);
        Assert.True(bunker == null);
    }

    [Fact]
    public void LevelIsWonWhenAnAllyReachesTheEndAndLostWhenAnEnemyReachesTheController()
    {
        // This builder runs whenever level 1 loads: it adds a right-tagged end at x 5 and a
        // warrior at speed 2 with no enemies to stop it.
        Engine.Register(1, () =>
        {
            var end = Add<Simple>("end");
            end.tag = "right";
            end.transform.position = new Vector3(5, 0);
            end.gameObject.AddComponent<BoxCollider2D>();
            var warrior = Unit<FireScript>("Ally.warrior", 0, 0, Allies);
            warrior.Set("gunpoint", Child(warrior, 0.6f).transform).Set("speed", 2).Set("dist", 3).Set("dist2", 3).Set("layer", 1 << Enemies);
        });
        Engine.Load(1);
        // Walking at 2 from x 0, the warrior has not reached the end after 1.5 seconds but has by
        // 2.5, and reaching it loads level 3.
        Engine.Run(1.5f);
        Assert.Equal(1, Application.loadedLevel);
        Engine.Run(1);
        Assert.Equal(3, Application.loadedLevel);

        // An enemy reaching this controller's collider is what loads level 5.
        var controller = Add<InstantiateScript>("controller").Set("Textbox", Add<Text>("points")).Set("levleltextbox", Add<Text>("level"))
            .Set("mas", Objects(1)).Set("core", Objects(3)).Set("MuteButtonPic", new GameObject()).Set("VolumeButtonPic", new GameObject());
        controller.gameObject.AddComponent<AudioSource>();
        controller.gameObject.AddComponent<BoxCollider2D>();
        var rifleman = Unit<BritishFireScript>("Enemy", 5, 0, Enemies);
        // A herospeed of -2 carries the rifleman from x 5 to the controller at the origin within
        // 2.5 seconds.
        rifleman.Set("gunpoint", Child(rifleman, -0.6f).transform).Set("dist", 3).Set("dist2", 3).Set("herospeed", -2).Set("layer", 1 << Allies);
        Engine.Run(2.5f);
        Assert.Equal(5, Application.loadedLevel);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CameraStopsOneSideAtABoundAndDragButtonsHaltAtTheirs()
    {
        // The right and left speeds are equal and opposite, so the camera only moves once the left
        // bound has cut off the left speed.
        var camera = Add<CameraScript>("camera").Set("cameraSpeedRight", 0.3f).Set("cameraSpeedLeft", -0.3f);
        camera.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        camera.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
        Add<BoxCollider2D>("bound").tag = "left";
        Engine.Run(0.1f); // the speeds cancel for one step, then the left bound stops the left one
        Assert.Equal(1.2f, camera.transform.position.x, 3);
        Engine.Run(0.1f); // off the bound now: both speeds are the right one
        Assert.Equal(4.2f, camera.transform.position.x, 3);

        Engine.Load(0);
        var view = new GameObject("view");
        // Both buttons are children of view, one unit to each side, and dragging one moves view by
        // its speed.
        var left = Child(view.transform, -1).AddComponent<LeftButtonScript>().Set("speed", -1).Set("camera", view);
        var right = Child(view.transform, 1).AddComponent<RightButtonScript>().Set("speed", 1).Set("camera", view);
        foreach (var button in new Component[] { left, right })
        {
            button.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
            button.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
        }
        Add<BoxCollider2D>("leftBound").transform.position = new Vector3(-3.8f, 0);
        Add<BoxCollider2D>("rightBound").transform.position = new Vector3(3.8f, 0);
        Engine.Scene.Single(o => o.name == "leftBound").tag = "left";
        Engine.Scene.Single(o => o.name == "rightBound").tag = "right";
        Engine.Frame();
        // Each drag moves view by 1 until a button meets its bound. Four left drags stop at -2,
        // six right drags go from -2 to 2 with two of them halted, and one left drag returns to 1.
        Drag(left, 4);
        Assert.Equal(-2, view.transform.position.x);
        Drag(right, 6);
        Assert.Equal(2, view.transform.position.x);
        Drag(left, 1);
        Assert.Equal(1, view.transform.position.x);
    }

    /// <summary>
    /// Each drag is followed by its own frame, so the contact from one move is seen before the next
    /// drag is handled.
    /// </summary>
    static void Drag(Component button, int times)
    {
        for (int i = 0; i < times; i++)
        {
            Engine.Drag(button.gameObject);
            Engine.Frame();
        }
    }

    [Fact]
    public void GuardPostShootsTheEnemyTriggerTakesItsLayerAndTowerReplacesTheAllyBelow()
    {
        PlayerPrefs.SetInt("EnableScene", 3);
        var enemy = Unit<BritichHPscript>("Enemy", 3, 0, Enemies);
        // The post's damage of 3 against the level-3 enemy's 5 HP leaves 2 after the single shot
        // that lands in 1.1 seconds.
        var post = Unit<GuardScript>("Guard", 0, 0, Allies);
        post.Set("gunpoint", Child(post, 0.6f).transform).Set("dist", 3).Set("firerate", 1).Set("damage", 3).Set("layer", 1 << Enemies);

        // The zone is given layer 10, and an ally stands inside it; the test checks that the
        // zone's own object ends on that layer.
        var zone = Add<GuardTrigger>("zone").Set("layer", 10);
        zone.transform.position = new Vector3(0, 5);
        zone.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        Unit<GermGrenHP>("Ally.gren", 0.5f, 5, Allies).Set("HP", 10);

        var tower = Add<TowerScript>("tower");
        tower.transform.position = new Vector3(0, 20);
        var point = Child(tower, 0, 5);
        // The tower looks for allies within 3. The ally 3 above it at y 23 is destroyed and
        // replaced by a clone parented to the point child at local height 5.
        tower.Set("point", point.transform).Set("dist", 3).Set("layer", 1 << Allies);
        var ally = Unit<GermGrenHP>("ally", 0, 23, Allies).Set("HP", 10);

        Engine.Run(1.1f);
        Assert.Equal(2, enemy.HP);
        Assert.Equal(10, zone.gameObject.layer);
        Assert.True(ally == null);
        Assert.Same(point.transform, Engine.Scene.Single(o => o.name == "ally(Clone)").transform.parent);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BritishRaycastLogsOnlyWhileNothingIsWithinItsDistanceToTheLeft()
    {
        // Console output is captured so the log lines can be counted, and the finally block
        // restores the original writer even when a step throws.
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        try
        {
            Add<BritishRaycast>("scout").Set("distainse", 2);
            Engine.Frame();
            var wall = Add<BoxCollider2D>("wall");
            wall.transform.position = new Vector3(-1.5f, 0);
            Engine.Frame();
            wall.transform.position = new Vector3(-3, 0);
            Engine.Frame();
        }
        finally { Console.SetOut(console); }
        // There are two lines, from the first and third frames, when nothing lies within 2 to the
        // scout's left. The frame with the wall at 1.5 logs nothing.
        Assert.Equal(new[] { "lol", "lol" }, log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
    }
}
