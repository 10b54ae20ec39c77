using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh player, as a new run does, and drives it with the player's commands.</summary>
public class Jobs
{
    const string ToCars = "tap Play\nwait 1.1\n";
    const string ToLevels = ToCars + "tap Play\nwait 1.1\n";

    static string ToLevel(int level) => ToLevels + $"tap Level{level}\nwait 1.1\n" + (level == 1 ? "tap skip\nwait 1.1\n" : "");

    static string Repeat(string command, int times) => string.Concat(Enumerable.Repeat(command, times));

    /// <summary>Runs the commands on a fresh player with the saved coins and level; returns what it printed.</summary>
    static string Play(string commands, int coins = 0, int level = 0)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("CheckPoint", coins);
        PlayerPrefs.SetInt("level", level);
        Time.timeScale = 1;
        AudioListener.volume = 1;
        typeof(GameConstant).TypeInitializer.Invoke(null, null);
        Player.Run(new StringReader(commands));
        return output.ToString();
    }

    /// <summary>What each show printed after its first line's scene name.</summary>
    static string[] Shows(string output) => output.Split(", timeScale ").Skip(1).ToArray();

    static string Scene => SceneManager.GetActiveScene().name;
    static bool Shown(string name) => GameObject.Find(name) != null;
    static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static bool On(string name) => GameObject.Find(name).GetComponent<Button>().interactable;

    [Fact]
    public void Start_LoadsMainPageAndAsksForTheBannerAndAnInterstitial()
    {
        var output = Play("");
        Assert.StartsWith("scene MainPage\nAdManagerNew.Showbanner\nAdManagerNew.Load_FB_Interstitial\n", output);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MainPagePlay_PlaysTheHornShowsLoadingAndLoadsCarSelectionASecondLater()
    {
        var shows = Shows(Play("tap Play\nwait 0.9\nshow\nwait 0.2\n"));
        Assert.StartsWith("1, volume 1\nMainpageScript\n", shows[0]);
        Assert.Contains("\nhorn playing\nloading\n", shows[0]);
        Assert.Equal("car selection", Scene);
    }

    [Fact]
    public void LevelFour_LoadsTheCowDrivesOnAndDeliversIt()
    {
        var output = Play(ToLevel(4) + "tap ok\ndrive park_tag\nwait 1\nshow\n" + Repeat("drive ring_tag\n", 11) + "drive final_park\nwait 3.9\nshow\nwait 0.2\n", coins: 50, level: 3);
        var shows = Shows(output);
        Assert.DoesNotContain("the tractor is held", output);
        Assert.Contains("\n  rings0\n    ring\n", shows[0]);
        Assert.Contains("\n    cary_obj1\n", shows[0]);
        Assert.DoesNotContain("pick_obj1", shows[0]);
        Assert.DoesNotContain("rock0", shows[0]);
        Assert.Contains("\ncow playing\n", shows[0]);
        Assert.Contains("\nlandobj\n  load\n", shows[1]);
        Assert.DoesNotContain("cary_obj1", shows[1]);
        Assert.Contains("cashcount \"400\"", shows[1]);
        Assert.DoesNotContain("complete_panel", shows[1]);
        Assert.True(Shown("complete_panel"));
        Assert.Equal(450, PlayerPrefs.GetInt("CheckPoint"));
    }
}
