// One test for each of the game's jobs, played through the example's scenes and taps, from a first run ever.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// All tests share static state: the PlayerPrefs file, the console, the engine's lists and the
/// clock. That is why the assembly turns off parallel runs and each constructor resets it.
/// </summary>
public class JobTests
{
    /// <summary>
    /// These three taps wait out the 3 s intro, open level select and start level 1.
    /// </summary>
    static readonly string[] toLevel1 = { "wait 3", "Play_button_script.Play_button_hold", "level_1_go.Play_level" };
    /// <summary>
    /// Holding the jump for 1 s is the leap that the jump test expects to have x speed 4.2.
    /// </summary>
    static readonly string[] hold1s = { "Deer_addforce.Jump_button_down2", "wait 1", "Deer_addforce.Jump_button_up2" };
    /// <summary>
    /// Every line that Engine.Show writes lands here once the console is redirected.
    /// </summary>
    readonly StringWriter screen = new StringWriter();

    public JobTests()
    {
        // Clearing the prefs also rewrites the file, so each test starts as a first run ever. A
        // null testResult means no ad is ready. The volume and time scale are static, so they are
        // put back too. Game.Start then loads the intro, printing to the captured screen.
        PlayerPrefs.DeleteAll();
        Advertisement.testResult = null;
        AudioListener.volume = 1;
        Time.timeScale = 1;
        Console.SetOut(screen);
        Game.Start();
    }

    // What the screen shows while the player plays these lines (each a line or a list of lines).
    string[] Play(params object[] lines)
    {
        // Clearing first makes each result hold only this call's lines. After the split, the last
        // entry is the empty text after the final newline.
        screen.GetStringBuilder().Clear();
        foreach (var line in lines.SelectMany(l => l as string[] ?? new[] { (string)l })) Game.Tap(line);
        return screen.ToString().Split(Environment.NewLine);
    }

    /// <summary>
    /// This is the Rigidbody2D that Fill gave Deer_addforce.rb.
    /// </summary>
    static Rigidbody2D Deer => Object.FindObjectOfType<Deer_addforce>().rb;

    [Fact]
    public void Intro_loads_the_menu_after_3_seconds()
    {
        // 2.9 s is 145 frames. The extra 0.1 s makes 150 frames, the frame on which the clock
        // reaches 3 and the menu loads.
        Assert.DoesNotContain("scene Menu", Play("wait 2.9"));
        Assert.Contains("scene Menu", Play("wait 0.1"));
    }

    [Fact]
    public void Menu_start_runs_time_and_chooses_skin_1_on_the_first_run_only()
    {
        // This is the first start ever, so skin 1 is chosen. The lines below check that coming
        // back to the menu restarts time but keeps a skin chosen later.
        Play("wait 3", "Play_button_script.Play_button_hold");
        Assert.Equal(1, PlayerPrefs.GetInt("wybrany_skin"));
        Time.timeScale = 0;
        PlayerPrefs.SetInt("wybrany_skin", 3);
        Play("Back_to_mainmenu_button.Menu_button_hold_back");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(3, PlayerPrefs.GetInt("wybrany_skin"));
    }

    [Fact]
    public void Menu_buttons_open_their_scenes_and_back_returns()
    {
        Play("wait 3");
        foreach (var (tap, scene) in new[] { ("Play_button_script.Play_button_hold", "Select_levels"), ("Skins_button.Skins_button_hold", "Skins"), ("Credits.Credits_button_hold", "Credits"), ("Donate_button.Donate_button_hold", "Donate") })
        {
            // Back returns to the menu every time, so each tap is made from a fresh menu.
            Assert.Contains("scene " + scene, Play(tap));
            Assert.Contains("scene Menu", Play("Back_to_mainmenu_button.Menu_button_hold_back"));
        }
    }

    [Fact]
    public void Exit_quits() => Assert.Contains("quit", Play("wait 3", "Exit_button.Quit"));

    [Fact]
    public void Links_open_the_donation_facebook_and_policy_pages()
    {
        var menu = Play("wait 3", "facebook_url.facebook_b_url", "policy_url.policy_b_url", "Donate_button.Donate_button_hold", "donation_get_url.dotacja_url");
        Assert.Contains("open https://www.facebook.com/valletia", menu);
        Assert.Contains("open https://valletia.wixsite.com/rundeerrun", menu);
        Assert.Contains(menu, line => line.StartsWith("open https://www.paypal.com/"));
    }

    [Fact]
    public void Mute_turns_sound_off_and_on_and_is_remembered_at_the_next_start()
    {
        var off = Play("wait 3", "Mute_button.Togglesound");
        // Since the last entry is empty, Skip(Length - 4).Take(3) gives the final three printed
        // lines.
        Assert.Equal(new[] { "volume 0", "AudioOnIcon hidden", "AudioOffIcon shown" }, off.Skip(off.Length - 4).Take(3));
        // Resetting only the volume imitates a new process. The saved prefs file still holds the
        // muted choice.
        AudioListener.volume = 1; // a new start of the game
        Game.Start();
        // 3 s loads the menu, and the extra frame runs its Start, which reads the saved choice
        // back.
        Assert.Contains("volume 0", Play("wait 3.02"));
        Assert.Contains("volume 1", Play("Mute_button.Togglesound"));
    }

    [Fact]
    public void Levels_above_the_one_reached_are_locked_and_an_open_one_loads()
    {
        var select = Play("wait 3", "Play_button_script.Play_button_hold");
        // On a first run only level 1 is open.
        Assert.Contains("level_2_go locked", select);
        Assert.DoesNotContain("level_1_go locked", select);
        // A locked button is refused before any frame runs, so the refusal is the first line
        // printed.
        Assert.Equal("no button level_2_go.Play_level", Play("level_2_go.Play_level")[0]);
        Assert.Contains("scene Level_1", Play("level_1_go.Play_level"));
    }

    [Fact]
    public void Skins_are_chosen_only_past_their_distance_and_a_level_shows_the_chosen_trail_alone()
    {
        // A distance of exactly 1000 is not enough for skin 2. At 1001, skin 2 is chosen and skin
        // 3 still refuses.
        PlayerPrefs.SetInt("calydystans", 1000);
        Play("wait 3", "Skins_button.Skins_button_hold", "skin_selector.button2");
        Assert.Equal(1, PlayerPrefs.GetInt("wybrany_skin"));
        PlayerPrefs.SetInt("calydystans", 1001);
        Play("skin_selector.button2", "skin_selector.button3");
        Assert.Equal(2, PlayerPrefs.GetInt("wybrany_skin"));
        var level = Play("Back_to_mainmenu_button.Menu_button_hold_back", "Play_button_script.Play_button_hold", "level_1_go.Play_level");
        // Grouping by "trail_skin_N" and keeping each group's last line gives the state in which
        // each of the six trails ends up.
        Assert.Equal(new[] { "trail_skin_1 hidden", "trail_skin_2 shown", "trail_skin_3 hidden", "trail_skin_4 hidden", "trail_skin_5 hidden", "trail_skin_6 hidden" },
            level.Where(l => l.StartsWith("trail_skin")).GroupBy(l => l.Substring(0, 12)).Select(trail => trail.Last()).OrderBy(l => l));
    }

    [Fact]
    public void Jump_leaps_with_force_from_the_hold_with_its_sound_and_animations()
    {
        var jump = Play(toLevel1, "script_tylnia.Jump_button_down", "script_przednia.Land_button_down", "jumpbar.jumpbar_down",
            "Deer_addforce.Jump_button_down2", "wait 1", "Deer_addforce.Jump_button_up2", "script_tylnia.Jump_button_up", "jumpbar.jumpbar_up");
        // The comparison is precise to 3 decimal places.
        Assert.Equal(4.2f, Deer.velocity.x, 3);
        Assert.True(Deer.velocity.y > 0);
        foreach (var line in new[] { "tylnia animates tylnia_animacja1", "przednia animates noga_przod_anim_1", "jumpbar animates jump_bar_anim", "jump_2_sound plays", "tylnia animates tylnia_animacja2", "jumpbar animates idle" })
            Assert.Contains(line, jump);
    }

    [Fact]
    public void Jump_counts_whole_half_seconds_at_most_4_and_leaps_only_from_the_ground()
    {
        // 0.4 s is less than one whole half second, so no leap and no sound.
        var tap = Play(toLevel1, "Deer_addforce.Jump_button_down2", "wait 0.4", "Deer_addforce.Jump_button_up2");
        Assert.DoesNotContain("jump_2_sound plays", tap);
        Assert.Equal(0, Deer.velocity.x);
        Play(hold1s);
        Assert.DoesNotContain("jump_2_sound plays", Play("Deer_addforce.Jump_button_down2", "wait 0.5", "Deer_addforce.Jump_button_up2"));
        // A 1 s hold counts as two half seconds and gives 4.2, so each half second adds 2.1.
        Assert.Equal(4.2f, Deer.velocity.x, 3); // still in the air: no second leap
        Play("Restart_button_script.Restart_button_hold", "Deer_addforce.Jump_button_down2", "wait 3", "Deer_addforce.Jump_button_up2");
        // 3 s is six half seconds, capped at 4, so the speed is 4 × 2.1 = 8.4.
        Assert.Equal(8.4f, Deer.velocity.x, 3);
        // The level clock passes 30 s while the button is held. The speed is still 4.2, so the
        // count runs from the press.
        Play("Restart_button_script.Restart_button_hold", "wait 29.7", hold1s); // held across 30 s
        Assert.Equal(4.2f, Deer.velocity.x, 3);
    }

    [Fact]
    public void Hud_shows_the_distance_and_the_seconds_in_the_level()
    {
        // After 2 s in the level the deer has not moved, so the distance is 0.
        var hud = Play(toLevel1, "wait 2");
        Assert.Contains("score: 0", hud);
        Assert.Contains("czas: 2", hud);
        var landed = Play(hold1s, "wait 1.5");
        // The leap plus 1.5 s lands the deer 4 units on.
        Assert.Contains("score: 4", landed);
        Assert.Contains("scoreText: YOUR SCORE: 4", landed);
    }

    [Fact]
    public void Head_on_the_wall_ends_the_run_and_shows_the_game_over_panel_after_1_5_seconds()
    {
        // With 100 saved before the run, a run of 8 makes an all-time total of 108.
        PlayerPrefs.SetInt("calydystans", 100);
        // A 2 s hold gives speed 8.4, and the head point (0.9 ahead of the deer's centre) reaches
        // the wall's face at 8.5.
        Play(toLevel1, "Deer_addforce.Jump_button_down2", "wait 2", "Deer_addforce.Jump_button_up2");
        // The run is stepped one frame at a time until the death sound, failing after 100 frames
        // (2 s).
        for (int frames = 0; !Play("wait 0.02").Contains("death plays"); frames++) Assert.True(frames < 100);
        Assert.Null(Object.FindObjectOfType<Deer_addforce>());
        // The body hides exactly 1 s after death. The panel shows 0.5 s after that, 1.5 s in all.
        Assert.DoesNotContain("korpus hidden", Play("wait 0.96"));
        Assert.Contains("korpus hidden", Play("wait 0.04"));
        Assert.DoesNotContain("gameover_panel shown", Play("wait 0.46"));
        var over = Play("wait 0.04");
        Assert.Contains("gameover_panel shown", over);
        Assert.Contains("endgamescore: 8", over);
        Assert.Contains("alltimescore: 108", over);
    }

    [Fact]
    public void Diamond_wins_the_level_unlocks_the_next_slows_then_stops_time()
    {
        PlayerPrefs.SetInt("calydystans", 100);
        Assert.DoesNotContain("gamewin_panel shown", Play(toLevel1, hold1s, "wait 1"));
        // Touching the diamond slows time to 0.3 at once, before the win panel appears.
        Assert.Equal(0.3f, Time.timeScale);
        var win = Play("wait 2");
        Assert.Contains("gamewin_panel shown", win);
        Assert.Contains("endgamescore2: 4", win);
        Assert.Contains("alltimescore2: 104", win);
        Assert.Contains(win, line => line.StartsWith("endgameCzas: "));
        // By the time the panel shows, time has stopped completely.
        Assert.Equal(0, Time.timeScale);
        // Winning level 1 unlocks level 2 in the selector.
        Assert.Contains("scene Level_2", Play("Main_menu_button.Menu_button_hold", "Play_button_script.Play_button_hold", "level_2_go.Play_level"));
    }

    [Fact]
    public void Winning_an_earlier_level_keeps_the_level_reached()
    {
        PlayerPrefs.SetInt("levelReached", 5);
        // Winning level 1 while 5 is already reached must not lower the saved value.
        Play(toLevel1, hold1s, "wait 3");
        Assert.Equal(5, PlayerPrefs.GetInt("levelReached"));
    }

    [Fact]
    public void Restart_reloads_the_level()
    {
        Play(toLevel1, hold1s, "wait 1");
        Assert.Contains("scene Level_1", Play("Restart_button_script.Restart_button_hold"));
        // The reload puts the deer back at x = 0, where Level places it.
        Assert.Equal(0, Deer.transform.position.x);
    }

    [Fact]
    public void Next_level_loads_the_next_scene_after_an_ad_when_one_is_ready()
    {
        // Before a win, the button sits on the hidden win panel, so Tap cannot find it.
        Assert.Contains("no button Gonext_level_button.Gonext_button_hold", Play(toLevel1, "Gonext_level_button.Gonext_button_hold"));
        int level = 1;
        // null means no ad is ready. The other three are the ways a shown ad can end, and each
        // still lets the next level load.
        foreach (var ad in new ShowResult?[] { null, ShowResult.Finished, ShowResult.Skipped, ShowResult.Failed })
        {
            Play(hold1s, "wait 3");
            Advertisement.testResult = ad;
            var next = Play("Gonext_level_button.Gonext_button_hold");
            // The stub's Show prints "ad " plus the placement, so "ad video" appears only when an
            // ad was ready.
            Assert.Equal(ad != null, next.Contains("ad video"));
            // Each round wins the current level, so the loop moves through levels 2 to 5.
            Assert.Contains("scene Level_" + ++level, next);
        }
        PlayerPrefs.SetInt("levelReached", 9);
        Play("Main_menu_button.Menu_button_hold", "Play_button_script.Play_button_hold", "level_9_go.Play_level");
        // Going on from level 9 leads to the credits.
        Assert.Contains("scene Credits", Play(hold1s, "wait 3", "Gonext_level_button.Gonext_button_hold"));
    }

    [Fact]
    public void Main_menu_from_a_level_loads_after_an_ad_when_one_is_ready()
    {
        Play("wait 3");
        foreach (var ad in new ShowResult?[] { null, ShowResult.Finished, ShowResult.Skipped, ShowResult.Failed })
        {
            // Each round starts from the menu, goes to level 1 and then returns with the given ad
            // case.
            Play("Play_button_script.Play_button_hold", "level_1_go.Play_level");
            Advertisement.testResult = ad;
            var menu = Play("Main_menu_button.Menu_button_hold");
            Assert.Equal(ad != null, menu.Contains("ad video"));
            Assert.Contains("scene Menu", menu);
        }
    }
}
