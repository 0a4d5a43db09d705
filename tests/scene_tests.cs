/*
 * Checks the menu scene and the game scene by clicking, touching and pressing keys at screen
 * coordinates, then reading what the program prints. The output covers drawn images and text with
 * their rectangles, tracks played or stopped, scenes loaded, pages opened, and quit. The
 * full-screen loading overlay spans 1080 by 1920. The music test keeps one preferences file across
 * two starts so the stored setting can be read back.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class menu_scene_tests
{
    [Fact]
    public void menu_shows_its_images_and_the_credit()
    {
        console.start();
        string shown = console.run("wait 1", "show");
        foreach (string drawn in new[] { "back_image_s.back_image", "button_play_s.image", "button_music_s.image_on",
                     "button_exit_s.image", "\"Music By" })
            Assert.Contains("\n" + drawn + " ", "\n" + shown);
    }

    [Fact]
    public void play_click_or_space_loads_scene1_under_the_loading_overlay()
    {
        console.start();
        // The play button is at 540, 1600, and the loading overlay covers the whole 1080 by 1920
        // screen.
        string output = console.run("wait 1", "click 540 1600", "show");
        Assert.Contains("loaded scene1", output);
        Assert.Contains("button_play_s.loading_back 0 0 1080 1920", output);
        // A second start checks the space key on its own.
        console.start();
        Assert.Contains("loaded scene1", console.run("wait 1", "key space"));
    }

    [Fact]
    public void music_button_toggles_the_setting_and_the_track_and_the_choice_survives_a_restart()
    {
        string prefs = Path.GetTempFileName();
        console.start(prefs);
        // With a new preferences file, the music starts playing.
        Assert.Contains("play button_music_s.mus1", console.run("wait 1"));
        // The music button is at 400, 1800. Each click flips the stored string between "0" and
        // "1", stops or plays the track, and swaps the image.
        string output = console.run("click 400 1800", "show");
        Assert.Equal("0", PlayerPrefs.GetString("music"));
        Assert.Contains("stop button_music_s.mus1", output);
        Assert.Contains("button_music_s.image_off", output);
        output = console.run("click 400 1800", "show");
        Assert.Equal("1", PlayerPrefs.GetString("music"));
        Assert.Contains("play button_music_s.mus1", output);
        Assert.Contains("button_music_s.image_on", output);
        // The third click leaves music off before the restart.
        console.run("click 400 1800");
        // Restarting on the same file keeps music off: no track plays and the off image shows
        // until a click turns it on.
        console.start(prefs);
        output = console.run("wait 1", "show");
        Assert.DoesNotContain("play button_music_s", output);
        Assert.Contains("button_music_s.image_off", output);
        Assert.Contains("play button_music_s.mus1", console.run("click 400 1800"));
        // A tap is a touch and a simulated click in one frame: it toggles once.
        console.run("wait 10", "touch 400 1800");
        // Music was on, so the single toggle leaves "0".
        Assert.Equal("0", PlayerPrefs.GetString("music"));
    }

    [Fact]
    public void exit_button_or_escape_quits_and_opens_the_store_page()
    {
        // Both the exit button at 670, 1800 and the escape key open the store page and then quit,
        // with quit printed last and the player no longer running.
        foreach (string command in new[] { "click 670 1800", "key escape" })
        {
            console.start();
            string output = console.run("wait 1", command);
            Assert.Contains("open https://play.google.com/store/apps/details?id=", output);
            Assert.EndsWith("quit\n", output);
            Assert.False(Player.running);
        }
    }
}

public class game_scene_tests
{
    [Fact]
    public void game_scene_shows_the_score_box_and_the_score()
    {
        console.start();
        string shown = console.run("wait 1", "key space", "wait 1", "show");
        // The score box and the score text share the top-right rectangle, 238 wide from x 842.
        Assert.Contains("start_s.score_border 842 0 238 384", shown);
        Assert.Contains("\"0\" 842 0 238 384", shown);
    }

    [Fact]
    public void menu_buttons_go_back_to_the_menu()
    {
        // A click near the top-left corner and a touch at 100, 1800 both return to the menu.
        foreach (string command in new[] { "click 50 50", "touch 100 1800" })
        {
            console.start();
            Assert.Contains("loaded scene_menu", console.run("wait 1", "key space", "wait 1", command));
        }
    }

    [Fact]
    public void rate_button_opens_the_market_page()
    {
        console.start();
        // The rate button at 1000, 1800 opens a market link rather than the web store page.
        Assert.Contains("open market://details?id=", console.run("wait 1", "key space", "wait 1", "touch 1000 1800"));
    }
}
