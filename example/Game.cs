// The start of Run Deer Run: Unity's part and no more. It builds each scene's objects as the scene loads,
// runs the frames, and passes on the player's taps read from standard input:
// "Class.Method" taps that button and runs one frame, "wait S" lets S seconds pass.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Each tap or wait goes through the same engine loop that the scenes' own scripts use, so the
/// game's scripts run unchanged.
/// </summary>
public static class Game
{
    /// <summary>
    /// Every script name, whether listed below or typed as the class part of a tap, is looked up in
    /// this assembly of the game's scripts.
    /// </summary>
    static readonly Assembly scripts = typeof(GameManager).Assembly;

    /// <summary>
    /// Each scene that is not a level gets one object per listed script type, named after it. Any
    /// other scene name that does not start with "Level_" makes the lookup in Build throw
    /// KeyNotFoundException.
    /// </summary>
    static readonly Dictionary<string, string> scenes = new Dictionary<string, string>
    {
        ["Intro"] = "Intro_manager",
        ["Menu"] = "Main_menu_time main_menu_manager Mute_button Play_button_script Skins_button Credits Donate_button Exit_button facebook_url policy_url",
        ["Select_levels"] = "LevelSelector Back_to_mainmenu_button",
        ["Skins"] = "skin_selector Back_to_mainmenu_button",
        ["Donate"] = "donation_get_url Back_to_mainmenu_button",
        ["Credits"] = "facebook_url Back_to_mainmenu_button",
    };

    public static void Main()
    {
        bool quit = false;
        // Exit ends the loop through this flag. End of input ends it too, because ReadLine then
        // gives null.
        Application.quitting += () => quit = true;
        Start();
        for (string line; !quit && (line = Console.ReadLine()) != null;) Tap(line.Trim());
    }

    public static void Start()
    {
        // The handler has to be set before the first load, because LoadScene builds the scene's
        // objects through it before it returns.
        SceneManager.sceneLoaded = Build;
        SceneManager.LoadScene(0);
    }

    public static void Tap(string line)
    {
        // "wait 3" runs Math.Round(3 / 0.02) = 150 frames. A "wait" whose number does not parse
        // falls through and is treated as a tap, which then reports "no button".
        if (line.StartsWith("wait ") && float.TryParse(line.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Engine.Run(seconds);
            return;
        }
        // Objects built by the previous tap's scene load get their Start here, before their own
        // buttons can be pressed.
        Engine.StartAll();
        var parts = line.Split('.');
        // A tap needs exactly one dot. The class part is matched case-sensitively against the
        // script types.
        var type = parts.Length == 2 ? scripts.GetType(parts[0]) : null;
        // Only a component on a shown, not destroyed object is found, so a button on a hidden
        // panel cannot be pressed.
        var button = type == null ? null : Object.FindObjectOfType(type) as Component;
        var method = type?.GetMethod(parts[1], Type.EmptyTypes);
        // Objects without a Button component pass this test. Only a Button that is present and not
        // interactable blocks the tap.
        if (!button || method == null || button.GetComponent<Button>() is Button { interactable: false })
        {
            Console.WriteLine("no button " + line);
            return;
        }
        method.Invoke(button, null);
        // One frame after the press lets Update and any invokes that are now due act on it.
        Engine.Run(0.02f);
    }

    static void Build(Scene scene)
    {
        // For example, "Level_3" builds the shared layout with n = "3".
        if (scene.name.StartsWith("Level_")) { Level(scene.name.Substring(6)); return; }
        foreach (var script in scenes[scene.name].Split(' ')) On(new GameObject(script), script);
        if (scene.name != "Select_levels") return;
        // Index 0 holds level 1. Each button object also gets a script type of its own name, such
        // as level_1_go.
        var levelButtons = new Button[9];
        for (int i = 0; i < 9; i++)
        {
            var level = new GameObject($"level_{i + 1}_go");
            levelButtons[i] = level.AddComponent<Button>();
            On(level, level.name);
        }
        // LevelSelector was created by the loop above. Its Start runs only at the next tap or
        // frame, so it already sees these buttons.
        Object.FindObjectOfType<LevelSelector>().levelButtons = levelButtons;
    }

    // One layout for Level_1 … Level_9: ground and wall on layer 8, the deer at x = 0, the diamond at x = 4.
    static void Level(string n)
    {
        // The ground spans x from -100 to 100, with its top at y = 0. The wall's near face is at x
        // = 8.5. Layer 8 is the layer that groundLayer checks.
        Box("ground", 0, -5, 200, 10).gameObject.layer = 8;
        Box("wall", 9, 5, 1, 10).gameObject.layer = 8;
        // The diamond spans x from 3.75 to 4.25, so a leap must carry the deer into it.
        var diamond = Box("diament", 4, 0.25f, 0.5f, 0.5f);
        diamond.isTrigger = true;
        On(diamond.gameObject, "Diament_kolizja");

        // The deer's bottom is at exactly y = 0. Overlaps needs a gap of more than 1e-4, so
        // resting on the ground does not count as being inside it.
        var deer = Box("jelonek", 0, 0.5f, 1.6f, 1).gameObject;
        deer.AddComponent<Rigidbody2D>();
        var jump = deer.AddComponent<Deer_addforce>();
        // The feet point sits at the deer's bottom centre. The tail and head points sit 0.1 beyond
        // its ends (half width 0.8) and 0.4 up.
        jump.groundCheckPoint = Point(deer, "groundCheckPoint", 0, -0.5f);
        jump.groundCheckPoint_ogonek = Point(deer, "groundCheckPoint_ogonek", -0.9f, 0.4f);
        jump.groundCheckPoint_glowa = Point(deer, "groundCheckPoint_glowa", 0.9f, 0.4f);
        jump.groundCheckRadius = jump.groundCheckRadius_ogonek = jump.groundCheckRadius_glowa = 0.1f;
        jump.groundLayer = 1 << 8;
        // Fill comes after the fields set above, so only the fields still empty are filled. rb,
        // for example, gets the Rigidbody2D added earlier.
        Fill(jump);

        var manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.player = deer.transform;
        // player is set first so Fill keeps it. The panels only exist once Fill has made them, so
        // they can be hidden only after this call.
        Fill(manager);
        manager.gameover_panel.SetActive(false);
        manager.gamewin_panel.SetActive(false);
        manager.death_particle.SetActive(false);
        // Because the button sits on the hidden win panel, Tap cannot find it until the panel is
        // shown.
        On(manager.gamewin_panel, "Gonext_level_button");
        foreach (var script in new[] { "Restart_button_script", "Main_menu_button", "Mute_button", "Manifestuj_level_" + n })
            On(new GameObject(script), script);
        foreach (var (name, script) in new[] { ("tylnia", "script_tylnia"), ("przednia", "script_przednia"), ("jumpbar", "jumpbar") })
        {
            var leg = new GameObject(name);
            // The Animator is added before the script, so Fill hands the script that Animator
            // instead of making a new object.
            leg.AddComponent<Animator>();
            On(leg, script);
        }
        var score = new GameObject("you_score").AddComponent<you_score>();
        score.player = deer.transform;
        Fill(score);
    }

    static Collider2D Box(string name, float x, float y, float width, float height)
    {
        var box = new GameObject(name).AddComponent<Collider2D>();
        box.transform.position = new Vector3(x, y, 0);
        box.size = new Vector2(width, height);
        return box;
    }

    static Transform Point(GameObject deer, string name, float x, float y)
    {
        var point = new GameObject(name).transform;
        point.parent = deer.transform;
        point.localPosition = new Vector3(x, y, 0);
        return point;
    }

    /// <summary>
    /// Passing true, true makes GetType throw when no type matches, and it ignores case.
    /// </summary>
    static void On(GameObject target, string script) => Fill(target.AddComponent(scripts.GetType(script, true, true)));

    // Fills the script's empty public fields as the editor would: a component of its own object, else a new object of the field's name.
    static void Fill(Component script)
    {
        // Only public fields that are still null get a value. Value-type fields, arrays and any
        // other types are left as they are.
        foreach (var field in script.GetType().GetFields())
        {
            if (field.GetValue(script) != null) continue;
            var type = field.FieldType;
            if (type == typeof(GameObject)) field.SetValue(script, new GameObject(field.Name));
            else if (type == typeof(Transform)) field.SetValue(script, new GameObject(field.Name).transform);
            else if (type.IsSubclassOf(typeof(Component)))
                field.SetValue(script, script.gameObject.GetComponent(type) ?? new GameObject(field.Name).AddComponent(type));
        }
    }
}
