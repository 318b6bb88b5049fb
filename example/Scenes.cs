// The example's scenes, standing in for the Unity scenes: each builder makes the objects with the real
// src/ components and sets their fields as a level designer would.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// A UI button: a click calls onClick while the button shows.
public class Button : MonoBehaviour
{
    /// <summary>
    /// Scenes.Click calls this delegate directly, so a button needs onClick set before it can be
    /// clicked; AddButton always sets it.
    /// </summary>
    public UnityAction onClick;
}

/// <summary>
/// Each builder runs when a queued load comes due, after the engine has destroyed every root object
/// that is not kept, so a builder makes all of its scene's objects afresh.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Used both to register the boss room and as the corridor door's level, so the two names
    /// always match.
    /// </summary>
    public const string Room = "Salle du Boss";
    /// <summary>
    /// The masks below are built as 1 &lt;&lt; layer: ground 8 gives 256, enemy 9 gives 512 and
    /// player 3 gives 8.
    /// </summary>
    const int PlayerLayer = 3, GroundLayer = 8, EnemyLayer = 9;

    /// <summary>
    /// Must run before the first LoadSceneAsync, since a name with no builder logs an error and
    /// loads nothing; the three corridor floors share one builder and so are built alike.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("Cinématique", () => Obj("Cinematique").AddComponent<Change_level_cine>().scene = "Couloir 1er Etage");
        foreach (var floor in new[] { "Couloir 1er Etage", "Couloir 2ème étage", "Couloir 3ème étage" })
            Engine.AddScene(floor, Corridor);
        Engine.AddScene(Room, BossRoom);
        Engine.AddScene("Cinematique de fin", () => Obj("Fin").AddComponent<CinematiqueTrue>().gameObject.AddComponent<Win>());
    }

    /// <summary>
    /// Searches only active objects, children included, and returns the first with that name, or
    /// null.
    /// </summary>
    public static GameObject Find(string name) => Engine.Objects.Find(o => o.name == name);

    /// <summary>
    /// A hidden or missing object, or one without a Button, gives false; the component becomes a
    /// bool through Object's conversion, which is false for null or destroyed.
    /// </summary>
    public static bool Click(string name)
    {
        var button = Find(name)?.GetComponent<Button>();
        if (button) button.onClick();
        return button;
    }

    /// <summary>
    /// The object starts as a scene root, and SetParent moves it under the parent before the
    /// position is set, so x and y are local: attackpos at (1, 0) under a player at (0, 1) sits at
    /// world (1, 1).
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged", int layer = 0)
    {
        var obj = new GameObject(name) { tag = tag, layer = layer };
        if (parent) obj.transform.SetParent(parent.transform);
        obj.transform.localPosition = new Vector3(x, y);
        return obj;
    }

    /// <summary>
    /// Fields are set right after AddComponent, before the next frame sends Awake and Start, so the
    /// script already sees them there.
    /// </summary>
    static T Add<T>(GameObject obj, Action<T> set) where T : Component, new()
    {
        var component = obj.AddComponent<T>();
        set(component);
        return component;
    }

    /// <summary>
    /// Returns the object rather than the collider so that calls can nest; calling it twice gives
    /// an object two colliders, as the platform has.
    /// </summary>
    static GameObject Box(GameObject obj, float width, float height, bool trigger = false)
    {
        Add<Collider2D>(obj, c => (c.size, c.isTrigger) = (new Vector2(width, height), trigger));
        return obj;
    }

    /// <summary>
    /// The button is a child of the panel, so it can be found and clicked only while the panel and
    /// all its ancestors are active.
    /// </summary>
    static void AddButton(GameObject panel, string name, UnityAction onClick) => Obj(name, parent: panel).AddComponent<Button>().onClick = onClick;

    /// <summary>
    /// Each call makes a new sound object, takes it out of the scene with Engine.Prefab so it
    /// serves only as a template, and gives it an AutoDestroy with aliveTime 1.
    /// </summary>
    static GameObject Sound(string name) => Add<AutoDestroy>(Engine.Prefab(Obj(name)), a => a.aliveTime = 1).gameObject;

    static GameObject Heart(float x) =>
        Add<HeartController>(Box(Obj("Heart", x, 0.5f), 1, 1, true), h => (h.gainvie, h.reward) = (3, Sound("HeartSound"))).gameObject;

    static GameObject Enemy(string name, float x, int life, bool trigger = false, string tag = "Untagged")
    {
        // Each enemy sits on EnemyLayer, which the player's attack mask selects, and gets its own
        // hit and death sound templates.
        var enemy = Box(Obj(name, x, 1, tag: tag, layer: EnemyLayer), 1, 2, trigger);
        enemy.AddComponent<Animator>();
        Add<EnemyInventory>(enemy, e => (e.Life, e.DamageSound, e.DeathSound) = (life, Sound("EnemyHitSound"), Sound("EnemyDeathSound")));
        return enemy;
    }

    // The HUD root (EndUI) and the game manager live here and are kept across loads.
    static void Menu()
    {
        var endUI = Obj("EndUI");
        var endCG = Obj("EndPanel", parent: endUI);
        var hud = Obj("PlayerUI", parent: endUI);
        // One object carries both GameManager and UIController, while the HUD and the end panel
        // hang under EndUI, which GameManager receives.
        var manager = Obj("GameManager");
        var game = manager.AddComponent<GameManager>();
        game.EndUI = endUI;
        var ui = Add<UIController>(manager, u =>
        {
            (u.endCG, u.PlayerUI, u.DeathSound) = (endCG, hud, Sound("DeathSound"));
            u.textUI = Obj("EndText", parent: endCG).AddComponent<TextMeshProUGUI>().gameObject;
            u.countCoronames = Obj("Coronames", parent: hud).AddComponent<TextMeshProUGUI>().gameObject;
            u.imglife = Obj("LifeBar", parent: hud).AddComponent<Image>();
            (u.endText, u.endTextLoose) = ("Bravo, vous avez fini !", "Vous êtes mort...");
        });
        AddButton(endCG, "restart", ui.Restart);
        AddButton(endCG, "again", game.play);
        AddButton(endCG, "exit", game.QuitGame);
        var main = Obj("UIMain");
        // UIOption is made at the root and handed in; the play and quit buttons hang under UIMain,
        // so they are clickable only while UIMain is active.
        var menu = Add<MainMenuController>(Obj("MainMenu"), m => (m.UIOption, m.UIMain) = (Obj("UIOption"), main));
        AddButton(main, "play", menu.play);
        AddButton(main, "quit", menu.QuitGame);
    }

    // Player, camera and ground, shared by the corridor floors and the room.
    static GameObject Stage()
    {
        // The ground is a 200 by 1 box centred at x 50, y -0.5, on GroundLayer so the player's
        // ground mask picks it; every corridor floor and the boss room call Stage and get a fresh
        // player.
        Box(Obj("Ground", 50, -0.5f, layer: GroundLayer), 200, 1);
        var player = Box(Obj("Player", 0, 1, tag: "Player", layer: PlayerLayer), 1, 2);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        // groundCheck, a child at local (0, -1), sits at world (0, 0) at the start and moves with
        // the player.
        Add<PlayerController>(player, c => (c.maxSpeed, c.jumpPower, c.groundLayer, c.groundCheck) = (5, 10, 1 << GroundLayer, Obj("groundCheck", 0, -1, player).transform));
        Add<PlayerInventory>(player, i => (i.MaxLife, i.DamageSound) = (10, Sound("DamageSound")));
        Add<PlayerAttack>(player, a =>
        {
            (a.attackpos, a.enemies, a.attackRange) = (Obj("attackpos", 1, 0, player).transform, 1 << EnemyLayer, 1);
            (a.damage, a.StartTimeBtwAttack) = (1, 0.8f);
        });
        // The camera is its own root rather than a child of the player; it only receives the
        // player's transform as its target.
        Obj("Main Camera", 0, 1, tag: "MainCamera").AddComponent<CameraFollow>().target = player.transform;
        return player;
    }

    /// <summary>
    /// Each door makes its own Prompt at height 4, separate from the door; the status line finds it
    /// by the name Prompt.
    /// </summary>
    static void Door(float x, string level) =>
        Add<OnTriggerLoadLevel>(Box(Obj("Door", x, 1.5f), 2, 3, true), d => (d.level, d.Enter_Gui) = (level, Obj("Prompt", x, 4)));

    static void Corridor()
    {
        var player = Stage();
        // Both dialogue triggers and the Bulle object carry the tag dialogue1. Each trigger gets
        // its own dialogue sound, a duration of 2 and the player.
        foreach (var x in new[] { 5f, 10f })
            Add<DialogueTrigger>(Box(Obj("Dialogue", x, 1.5f, tag: "dialogue1"), 1, 3, true), d => (d.Audio, d.DureeDialogue, d.Player) = (Sound("DialogueAudio"), 2, player));
        Obj("Bulle", 7, 3, tag: "dialogue1");
        Add<CoronameController>(Box(Obj("Coroname", -3, 0.5f), 1, 1, true), c => (c.gainCoroname, c.CoronameSound) = (1, Sound("CoronameSound")));
        Heart(-6);
        Box(Obj("Enveloppe", -9, 0.5f), 1, 1, true).AddComponent<EnveloppeController>();
        // Heart(0) is built and then pulled out of the scene, so no heart stands at x 0; it
        // becomes the template that Kristen receives.
        var life = Engine.Prefab(Heart(0));
        Add<Kristen_buy>(Box(Obj("Kristen", -13, 1.5f), 2, 3, true), k => (k.Life, k.ErrorSound, k.LifeSpawnLocation) = (life, Sound("ErrorSound"), Obj("LifeSpawn", -16, 0.5f).transform));
        // The platform gets a solid 3 by 0.5 box on GroundLayer and a 3 by 1 trigger box.
        var platform = Box(Box(Obj("Platform", 15, 3, layer: GroundLayer), 3, 0.5f), 3, 1, true);
        Add<PlatformControl>(platform, p =>
        {
            (p.pos1, p.pos2, p.speed) = (Obj("pos1", 15, 3).transform, Obj("pos2", 25, 3).transform, 2);
            // pos1 is assigned in the line before, inside the same lambda, so startpos gets the
            // pos1 transform rather than null.
            p.startpos = p.pos1;
        });
        var events = Obj("EventSystem");
        // The floor buttons hang under the EventSystem object that the elevator receives as
        // eventcontroller.
        var elevator = Add<ElevatorControler>(Obj("Elevator", 30, 1), e => (e.ElevatorSound, e.eventcontroller) = (Sound("ElevatorSound"), events));
        AddButton(events, "etage1", elevator.etage1);
        AddButton(events, "etage2", elevator.etage2);
        AddButton(events, "etage3", elevator.etage3);
        Door(35, Room);
    }

    static void BossRoom()
    {
        var player = Stage();
        Door(-5, "Couloir 1er Etage");
        Box(Obj("Lava", -12, 0.5f), 3, 1, true).AddComponent<LavaControlers>().Power = 10;
        Box(Obj("Particules", -18, 1), 2, 2, true).AddComponent<ParticuleHurtController>().Degats = 2;
        // The arrow template leaves the scene before its parts are added; its groundCheck child
        // stays off the scene too, because SetParent takes a child out of the roots.
        var arrowPrefab = Engine.Prefab(Box(Obj("Arrow"), 0.2f, 1, true));
        arrowPrefab.AddComponent<Rigidbody2D>();
        Add<arrow>(arrowPrefab, a => (a.groundLayer, a.groundCheck) = (1 << GroundLayer, Obj("groundCheck", 0, -0.5f, arrowPrefab).transform));
        // The spawn point stays in the scene at (-30, 10) and is passed as an object, with a
        // respawn time of 1.
        Add<arrowspawn>(Obj("ArrowSpawn"), a => (a.coropart, a.spawnpoint, a.respawntime) = (arrowPrefab, Obj("spawnpoint", -30, 10), 1));
        Box(Obj("FIN", -48, 1.5f), 2, 3, true).AddComponent<FIN>();
        var boss = Enemy("Boss", 20, 10, tag: "Boss");
        boss.AddComponent<Rigidbody2D>();
        // The boss attacks through the player mask 8, from a point one unit to its left on x.
        Add<BossController>(boss, b =>
        {
            (b.speed, b.Degats, b.detectionRadius, b.StoppingDistance, b.StartTimeBtwAttack) = (2, 2, 12, 2, 2);
            (b.attackposen, b.player, b.attackRangeEn) = (Obj("attackposen", -1, 0, boss).transform, 1 << PlayerLayer, 1.5f);
        });
        var boss2 = Enemy("Boss2", 30, 10);
        boss2.AddComponent<Rigidbody2D>();
        Add<Boss2Controller>(boss2, b =>
        {
            (b.speed, b.Degats, b.detectionRadius, b.StoppingDistance, b.StartTimeBtwAttack) = (2, 3, 12, 2, 2);
            (b.attackposen, b.player, b.attackRangeEn) = (Obj("attackposen", -1, 0, boss2).transform, 1 << PlayerLayer, 1.5f);
        });
        var potion = Engine.Prefab(Box(Obj("Potion"), 0.5f, 0.5f, true));
        potion.AddComponent<Rigidbody2D>().gravityScale = 0;
        Add<Chimie_Potion_Controller>(potion, c => (c.Degats, c.SonPotion) = (1, Sound("PotionSound")));
        var chemist = Enemy("Chimie", 45, 5);
        var thrower = Obj("LancerPotion", -1, 0.5f, chemist);
        // Turning the thrower 180 degrees about y makes its right vector (-1, 0, 0), toward
        // smaller x where the player starts; it sits at world (44, 1.5) under the chemist at (45,
        // 1).
        thrower.transform.localEulerAngles = new Vector3(0, 180, 0);
        Add<Chimie_Controller>(chemist, c =>
        {
            (c.NbrDegats, c.speed, c.TargetDistance, c.target, c.StartTimeBtwAttack) = (1, 2, 10, player.transform, 2);
            (c.Potion, c.LancerPotion) = (potion, thrower.transform);
        });
        // MMI's collider is a trigger, unlike those of the other enemies.
        Add<MMIController>(Enemy("MMI", 60, 3, true), m => (m.NbrDegats, m.speed, m.TargetDistance, m.target, m.StartTimeBtwAttack) = (1, 3, 8, player.transform, 1));
    }
}
