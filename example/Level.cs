/*
 * Builds a level's objects in code and drives the Engine class for the example. Load points
 * SceneManager.sceneLoaded at Build, so every later scene load rebuilds the objects for its build
 * index. Frame steps the engine and then has noise rings touch enemies, comparing each ring's size
 * with the one kept in ringRadii from the previous frame. Touch, Walk and Shoot replace physics by
 * sending trigger messages directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays the engine's part: builds a level's objects as its scene would, runs frames, passes on touches.
public static class Level
{
    /// <summary>
    /// Each active ring's radius as of the last Frame; Build clears it so a new scene starts with
    /// no remembered rings.
    /// </summary>
    static readonly Dictionary<GameObject, float> ringRadii = new Dictionary<GameObject, float>();

    public static void Load(int index)
    {
        // Reset before loading because Engine.Frame multiplies deltaTime by timeScale; a value
        // left over would slow or stop the new scene.
        Time.timeScale = 1;
        // Assigned, not added, so each Load replaces the handler; every later LoadScene, including
        // GameManage.NextScene and RestartGame, runs Build with the new index.
        SceneManager.sceneLoaded = scene => Build(scene.buildIndex);
        SceneManager.LoadScene(index);
    }

    /// <summary>
    /// Parent is set before position, so x and y are world coordinates turned into local ones; e.g.
    /// Make("key", showKey, -4, 7) under showKey at (-4, 7) stores localPosition (0, 0).
    /// </summary>
    static GameObject Make(string name, Transform parent, float x, float y, params Type[] types)
    {
        GameObject o = new GameObject(name, types);
        o.transform.parent = parent;
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static T Make<T>(string name, Transform parent, float x, float y, params Type[] types) where T : Component
    {
        return Make(name, parent, x, y, types.Append(typeof(T)).ToArray()).GetComponent<T>();
    }

    static void Build(int index)
    {
        ringRadii.Clear();
        // Build index 1 is treated as the last level; any other index gets the first level's flags
        // and name.
        bool last = index == 1;
        // Components are not woken here: their Awake runs on the next Engine.Frame, so static
        // Instance fields set in Awake exist only after one frame.
        GameManage gameManage = Make<GameManage>("Main Camera", null, 0, 0);
        gameManage.LevelName = last ? "第2关" : "第1关";
        gameManage.FirstLevel = !last;
        gameManage.LastLevel = last;

        Transform canvas = Make("Canvas", null, 0, 0).transform;
        // GameManage, UI_DamageText and Program reach the canvas through this tag, then its
        // children by name, such as "message" and "gamepass".
        canvas.gameObject.tag = "Canvas";
        Make("message", canvas, 0, 0, typeof(Text));
        Make("LevelName", canvas, 0, 0, typeof(Text), typeof(Setting));
        GamePass gamepass = Make<GamePass>("gamepass", canvas, 0, 0);
        gamepass.gameObject.SetActive(false);
        Make<Text>("Credits", gamepass.transform, 0, 0, typeof(RectTransform)).text = "感谢游玩";
        gamepass._gameObject = Make("Restart", gamepass.transform, 0, 0, typeof(GameRestart), typeof(Button));
        gamepass._gameObject.SetActive(false);
        Make<Text>("Text", Make("AutoDown", canvas, 0, 0, typeof(AutoDown), typeof(Button)).transform, 0, 0).text = "OFF";
        ADVmanage advManage = Make<ADVmanage>("ADV", canvas, 0, 0);
        Make("Count", advManage.transform, 0, 0, typeof(Text));
        ADV adv = Make<ADV>("AdButton", advManage.transform, 0, 0, typeof(Button));
        adv.gunZidanNum = 5;
        advManage.button = new List<Button> { adv.GetComponent<Button>() };
        GunManage gunManage = Make<GunManage>("GunManage", null, 0, 0);
        gunManage.guns = new List<Gun>
        {
            new Gun { gunId = 0, gunName = "手枪", gunZidanNum = 10 },
            new Gun { gunId = 1, gunName = "霰弹枪", gunZidanNum = 4 },
        };
        foreach (Gun gun in gunManage.guns)
            Make<UI_ChangeGun>("Gun" + gun.gunId, canvas, 0, 0, typeof(Text)).gunId = gun.gunId;
        // A hidden template: UI_DamageText clones it under the canvas and activates only the
        // clone, so the template stays out of Program's scan of active canvas texts.
        GameObject damageText = Make("DamageText", canvas, 0, 0, typeof(Text));
        damageText.SetActive(false);

        LoudnessManage loudnessManage = Make<LoudnessManage>("LoudnessManage", null, 0, 0);
        loudnessManage.loudness = Make("Loudness", loudnessManage.transform, 0, 0, typeof(Collider2D), typeof(SpriteRenderer), typeof(Loudness));
        // "Loundness" is the tag Frame searches for; the clones MakeLoud makes keep it, while the
        // inactive template itself is skipped by the tag search.
        loudnessManage.loudness.tag = "Loundness";
        loudnessManage.loudness.SetActive(false);
        Make("Background", null, 0, 0).tag = "Background";
        Make("Player", null, 0, 0, typeof(Player), typeof(Collider2D), typeof(SpriteRenderer)).tag = "Player";
        Make("Light", Make("LightRange", null, 0, 0, typeof(LightRange)).transform, 0, 0, typeof(Light2D));

        Enemy enemy = Make<Enemy>("Enemy", null, 8, 0, typeof(SpriteRenderer), typeof(AudioSource), typeof(Collider2D), typeof(System_FSM), typeof(UI_DamageText));
        enemy.gameObject.tag = "Enemy";
        Make("Target", enemy.transform, 8, 0);
        enemy.audioClips = new List<AudioClip> { new AudioClip { length = 1 } };
        enemy.speedOri = 1;
        enemy.speedUp = 5;
        enemy.range = 3;
        enemy.GetComponent<UI_DamageText>().damageText = damageText;
        // Only the last level has this item, and its collider starts off, so Touch delivers
        // nothing to it until something enables that collider.
        if (last)
            Make<Collider2D>("GamePassItem", enemy.transform, 8, 0, typeof(GamePassItem), typeof(SpriteRenderer)).enabled = false;

        Key key = Make<Key>("Key", null, -4, 2, typeof(SpriteRenderer), typeof(Collider2D));
        key.GetComponent<SpriteRenderer>().sprite = new Sprite();
        key.keyName = "红色";
        KeyDoor keyDoor = Make<KeyDoor>("KeyDoor", null, -4, 6, typeof(Collider2D));
        keyDoor.key = key;
        Make("Scene_KeyDoor_left", keyDoor.transform, -5, 6, typeof(Animator));
        Make("Scene_KeyDoor_right", keyDoor.transform, -3, 6, typeof(Animator));
        GameObject showKey = Make("Show_key", keyDoor.transform, -4, 7);
        showKey.SetActive(false);
        Make("key", showKey.transform, -4, 7, typeof(SpriteRenderer));
        GameObject autoDoor = Make("AutoDoor", null, 4, 6, typeof(Collider2D), typeof(AutoDoor));
        Make("Scene_AutoDoor_left", autoDoor.transform, 3, 6, typeof(Animator));
        Make("Scene_AutoDoor_right", autoDoor.transform, 5, 6, typeof(Animator));

        Glass glass = Make<Glass>("Glass", null, 6, 4, typeof(AudioSource), typeof(Collider2D), typeof(SpriteRenderer));
        glass.gameObject.tag = "Glass";
        glass.loundness = 3;
        Make("Wall", null, 0, 10, typeof(Collider2D)).tag = "Wall";
        AddResource crate = Make<AddResource>("AmmoCrate", null, 2, -3, typeof(Collider2D));
        crate.Gunids = new List<int> { 0, 1 };
        crate.AddNum_zidans = new List<int> { 5, 2 };
        Make<GunZidanLoundness>("NoiseZone", null, -6, -2, typeof(Collider2D)).loudness = 2;
        AutoShadow autoShadow = Make<AutoShadow>("AutoShadow", null, -8, 4);
        autoShadow.shadow = Make("Shadow", autoShadow.transform, -8, 4);
        Make("Shadow1", autoShadow.shadow.transform, -9, 4, typeof(Animation));
        Make("Shadow2", autoShadow.shadow.transform, -7, 4, typeof(Animation));
        Make("Exit", null, 0, -10, typeof(Collider2D), typeof(NextLevel));
    }

    /// <summary>
    /// The first object with exactly this name among the engine's objects, active or not; null when
    /// none. Clones carry a "(Clone)" suffix, so Find("Loudness") gives the template.
    /// </summary>
    public static GameObject Find(string name)
    {
        return Engine.objects.Find(o => o.name == name);
    }

    // One frame; then each noise ring touches each enemy that it has grown to reach from outside.
    public static void Frame()
    {
        // Fixed 0.02 s steps, so one simulated second is 50 frames.
        Engine.Frame(0.02f);
        foreach (GameObject ring in GameObject.FindGameObjectsWithTag("Loundness"))
        {
            float radius = ring.transform.localScale.x;
            // A ring seen for the first time only has its radius recorded, so it can touch enemies
            // from its second frame on.
            if (ringRadii.TryGetValue(ring, out float before))
            {
                foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
                {
                    float distance = Vector3.Distance(enemy.transform.position, ring.transform.position);
                    // Touches only when the enemy was outside last frame's radius and is inside
                    // this one's: before 2.5, radius 3.1 and distance 3 touch once; the next frame
                    // has before 3.1, so there is no repeat.
                    if (distance > before && distance <= radius)
                        Touch(ring, enemy);
                }
            }
            ringRadii[ring] = radius;
        }
    }

    public static void Wait(float seconds)
    {
        // The frame count is seconds / 0.02, rounded to even on a tie: 1 gives 50 frames, while
        // 0.01 gives 0.5, which rounds to 0; a negative time runs none.
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
            Frame();
    }

    // What physics reports when two trigger colliders meet or part: the message to both, none when a collider is off.
    public static void Touch(GameObject a, GameObject b, string message = "OnTriggerEnter2D")
    {
        Collider2D colliderA = a.GetComponent<Collider2D>();
        Collider2D colliderB = b.GetComponent<Collider2D>();
        if (colliderA?.enabled == true && colliderB?.enabled == true)
        {
            // b hears first, with a's collider, then a with b's; a missing collider counts as off.
            b.SendMessage(message, colliderA);
            a.SendMessage(message, colliderB);
        }
    }

    public static void Walk(GameObject target)
    {
        Transform player = Player.Instance.transform;
        player.up = target.transform.position - player.position;
        // A teleport, not a walk: contact comes only from the Touch call after it.
        player.position = target.transform.position;
        Touch(player.gameObject, target);
    }

    // A new bullet from the player, reaching the target if there is one.
    public static void Shoot(GameObject target)
    {
        GunZidan bullet = Make<GunZidan>("Zidan", null, 0, 0, typeof(Collider2D));
        bullet.gameObject.tag = "Zidan";
        bullet.damage = 1;
        bullet.transform.position = (target ?? Player.Instance.gameObject).transform.position;
        if (target != null)
            Touch(bullet.gameObject, target);
    }
}
