// Plays level 1 on the engine stand-in. The example does the engine's part and no more: each scene
// builder creates what that scene would hold, the example clicks and buys as a player would, runs
// frames and prints what happens.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

const int Allies = 8, Enemies = 9;
LoadLevel select = null;
InstantiateScript controller = null;
Text points = null, reward = null;

T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
GameObject[] Objects(string name, int count) => Enumerable.Range(1, count).Select(i => new GameObject(name + " " + i)).ToArray();
(GameObject, Transform) Unit(string tag, int layer, float gun)
{
    var unit = new GameObject(tag) { tag = tag, layer = layer };
    unit.AddComponent<Animator>();
    unit.AddComponent<BoxCollider2D>();
    unit.AddComponent<Rigidbody2D>().isKinematic = true;
    var gunpoint = new GameObject("gunpoint");
    gunpoint.transform.parent = unit.transform;
    gunpoint.transform.localPosition = new Vector3(gun, 0);
    return (Engine.Prefab(unit), gunpoint.transform);
}

Engine.Register(2, () =>
{
    Console.WriteLine("Scene 2 loaded: level select");
    select = Add<LoadLevel>("levels").Set("game", Objects("lock", 30)).Set("canvas1", new GameObject("page 1")).Set("canvas2", new GameObject("page 2"));
    select.gameObject.AddComponent<AudioSource>();
});
Engine.Register(1, () =>
{
    Console.WriteLine("Scene 1 loaded: battle, level " + (PlayerPrefs.GetInt("EnableScene") + 1));
    var officer = Engine.Prefab(new GameObject("officer"));
    officer.AddComponent<GermOfficerHp>();
    var (warrior, gun) = Unit("Ally.warrior", Allies, 0.6f);
    warrior.AddComponent<FireScript>().Set("gunpoint", gun).Set("speed", 1.5f).Set("dist", 4).Set("dist2", 4).Set("firerate", 1)
        .Set("damage", 1).Set("layer", 1 << Enemies);
    warrior.AddComponent<GermansHpScript>().Set("HP", 10).Set("Officer", officer);
    var (rifleman, gun2) = Unit("Enemy", Enemies, -0.6f);
    rifleman.AddComponent<BritishFireScript>().Set("gunpoint", gun2).Set("dist", 4).Set("dist2", 4).Set("firerate", 1).Set("herospeed", -1)
        .Set("layer", 1 << Allies);
    rifleman.AddComponent<BritichHPscript>().Set("HP", 2);

    points = Add<Text>("points");
    var buttons = Objects("button", 4);
    controller = Add<InstantiateScript>("controller").Set("score1", 10).Set("maxScore", 100).Set("price1", 20).Set("warrior", warrior)
        .Set("pause", buttons[0]).Set("play", buttons[1]).Set("MuteButtonPic", buttons[2]).Set("VolumeButtonPic", buttons[3])
        .Set("Textbox", points).Set("levleltextbox", Add<Text>("level")).Set("mas", Objects("layout", 30)).Set("core", Objects("cover", 3));
    controller.transform.position = new Vector3(-8, 0);
    controller.gameObject.AddComponent<AudioSource>();
    controller.gameObject.AddComponent<BoxCollider2D>().offset = new Vector2(-1.5f, 0); // the base, behind the units' start
    Add<Simple>("spawner").Set("war", rifleman).transform.position = new Vector3(12, 0);
    var end = Add<Simple>("end");
    end.tag = "right";
    end.transform.position = new Vector3(14, 0);
    end.gameObject.AddComponent<BoxCollider2D>();
});
Engine.Register(3, () =>
{
    Console.WriteLine("Scene 3 loaded: victory");
    reward = Add<Text>("reward");
    Add<LoadScene>("result").Set("level", 3).Set("Value", reward).Set("AdsButton", new GameObject("ads")).gameObject.AddComponent<AudioSource>();
});
Engine.Register(5, () => Console.WriteLine("Scene 5 loaded: defeat"));

Engine.Load(2);
Engine.Frame();
Console.WriteLine("Clicked level 1");
select.LoadLevel1();
Engine.Frame();
var seen = new Dictionary<BritichHPscript, int>();
for (int frame = 0; frame < 300 / 0.02; frame++)
{
    Engine.Frame();
    if (Application.loadedLevel != 1) break;
    if (float.Parse(points.text) > 20)
    {
        controller.InstWarrior();
        Console.WriteLine("Bought a warrior; points left " + points.text);
    }
    foreach (var enemy in seen.Keys.Concat(Engine.Scene.Select(o => o.GetComponent<BritichHPscript>()).Where(e => e != null)).Distinct().ToList())
    {
        if (seen.TryGetValue(enemy, out var hp) && enemy.HP < hp) Console.WriteLine("Enemy hit: HP " + enemy.HP + (enemy == null ? ", removed" : ""));
        if (enemy == null) seen.Remove(enemy);
        else seen[enemy] = enemy.HP;
    }
}
if (Application.loadedLevel == 3)
{
    Engine.Run(2.5f);
    Console.WriteLine("Coins paid out: " + reward.text + "; coins saved: " + PlayerPrefs.GetInt("allmoney"));
}
else if (Application.loadedLevel == 1) Console.WriteLine("Time limit passed");
