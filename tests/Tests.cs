/*
 * These tests play the game end to end by feeding command scripts to Player.Run and capturing
 * everything it prints. They then check the printed show blocks, PlayerPrefs, Time.timeScale,
 * AudioListener.volume and the objects left in the last scene. The player, the loop and the game
 * constants are static, so the tests run one at a time and Play resets that state before each run.
 * Navigation strings chain taps with waits of 1.1 s, which outlast the one-second loading delays
 * before each scene change.
 */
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
    /// <summary>
    /// 1.1 s is 55 frames, past the one-second delay before the next scene loads. The MainPage test
    /// shows that 0.9 s is not yet enough.
    /// </summary>
    const string ToCars = "tap Play\nwait 1.1\n";
    const string ToLevels = ToCars + "tap Play\nwait 1.1\n";

    /// <summary>
    /// Only level 1 goes through the CutScene first, so only it needs the skip tap and a second
    /// wait to reach gameplay.
    /// </summary>
    static string ToLevel(int level) => ToLevels + $"tap Level{level}\nwait 1.1\n" + (level == 1 ? "tap skip\nwait 1.1\n" : "");

    static string Repeat(string command, int times) => string.Concat(Enumerable.Repeat(command, times));

    /// <summary>Runs the commands on a fresh player with the saved coins and level; returns what it printed.</summary>
    static string Play(string commands, int coins = 0, int level = 0)
    {
        var output = new StringWriter();
        // Output goes to a fresh writer, so each returned string holds only this run.
        Console.SetOut(output);
        // Prefs are cleared and then seeded: "CheckPoint" holds the coins and "level" the saved
        // level.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("CheckPoint", coins);
        PlayerPrefs.SetInt("level", level);
        // Earlier runs can end paused or muted, so time scale and volume are put back to 1.
        Time.timeScale = 1;
        AudioListener.volume = 1;
        // Running GameConstant's static initializer again resets its static fields, such as the
        // chosen car and level, to their starting values.
        typeof(GameConstant).TypeInitializer.Invoke(null, null);
        Player.Run(new StringReader(commands));
        return output.ToString();
    }

    /// <summary>What each show printed after its first line's scene name.</summary>
    static string[] Shows(string output) => output.Split(", timeScale ").Skip(1).ToArray();

    static string Scene => SceneManager.GetActiveScene().name;
    static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// TextOf and On throw when the object is missing or inactive, so callers check Shown first
    /// where that can happen.
    /// </summary>
    static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static bool On(string name) => GameObject.Find(name).GetComponent<Button>().interactable;

    [Fact]
    public void Start_LoadsMainPageAndAsksForTheBannerAndAnInterstitial()
    {
        var output = Play("");
        // The scene line comes first because Load prints it before the new scene's scripts wake
        // and start. The next two lines are printed by those scripts.
        Assert.StartsWith("scene MainPage\nAdManagerNew.Showbanner\nAdManagerNew.Load_FB_Interstitial\n", output);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MainPagePlay_PlaysTheHornShowsLoadingAndLoadsCarSelectionASecondLater()
    {
        // Each element after the split starts with that show's timeScale, for example "1, volume
        // 1\n", and runs until the next show. At 0.9 s the load has not happened yet; 0.2 s later
        // it has.
        var shows = Shows(Play("tap Play\nwait 0.9\nshow\nwait 0.2\n"));
        Assert.StartsWith("1, volume 1\nMainpageScript\n", shows[0]);
        Assert.Contains("\nhorn playing\nloading\n", shows[0]);
        Assert.Equal("car selection", Scene);
    }

    [Fact]
    public void MainPageButtons_QuitOpenTheStoreAndSetTheSound()
    {
        var output = Play("tap More\ntap Rate\ntap SoundOff\n");
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio\nopen https://play.google.com/store/apps/details?id=", output);
        Assert.Equal(0, AudioListener.volume);
        var main = GameObject.Find("MainpageScript").GetComponent<MainpageScript>();
        // Calling the handler directly with 3, which no button passes, leaves the volume at 0.
        main.sound_buton(3);
        Assert.Equal(0, AudioListener.volume);
        Play("tap SoundOff\ntap SoundOn\n");
        Assert.Equal(1, AudioListener.volume);
        // "quit" ends the output because the cleared running flag stops the loop before show is
        // read.
        Assert.EndsWith("quit\n", Play("tap Exit\nshow\n"));
    }

    [Fact]
    public void CarSelection_OpensOnCarZeroOwnedWithPlayAndTheCoins()
    {
        Play(ToCars, coins: 250);
        Assert.Equal("250", TextOf("scoretext"));
        Assert.True(Shown("car0") && Shown("Play"));
        Assert.False(Shown("car1") || Shown("Unlock"));
        // Opening car selection marks car 0 as owned by itself; no purchase is involved.
        Assert.Equal(1, PlayerPrefs.GetInt("cars0"));
        Assert.Equal(0, GameConstant.car_slct);
    }

    [Fact]
    public void Browsing_MovesThroughTheCarsAndTurnsOffAtEitherEnd()
    {
        // Four right taps from car 0 stop at car 3, the last one. By then right is switched off
        // and "cars" holds the index.
        Play(ToCars + Repeat("tap right\n", 4));
        Assert.True(Shown("car3") && Shown("Unlock") && Shown("buyDialuge"));
        Assert.False(Shown("car0") || Shown("car2") || Shown("Play") || On("right"));
        Assert.Equal(3, PlayerPrefs.GetInt("cars"));
        Assert.Equal("900", TextOf("lock_txt"));
        Play(ToCars + "tap right\n" + Repeat("tap left\n", 2));
        Assert.True(Shown("car0") && Shown("Play"));
        Assert.False(Shown("car1") || On("left"));
        Assert.Equal(0, PlayerPrefs.GetInt("cars"));
    }

    [Fact]
    public void Buying_TakesThePriceWhenEnoughAndFreezesTheButtonsWhenTooFew()
    {
        // 500 coins minus car 1's price of 300 leaves 200.
        Play(ToCars + "tap right\ntap Unlock\n", coins: 500);
        Assert.Equal(200, PlayerPrefs.GetInt("CheckPoint"));
        Assert.Equal(1, PlayerPrefs.GetInt("cars1"));
        Assert.Equal("200", TextOf("scoretext"));
        Assert.True(Shown("Play"));
        Assert.False(Shown("Unlock"));

        // 299 coins is one short of 300. The unlock panel opens with car_panel hidden and the
        // buttons off. ok restores them, and a second Unlock followed by cross must leave the
        // coins unchanged.
        var shows = Shows(Play(ToCars + "tap right\ntap Unlock\nshow\ntap ok\nshow\ntap Unlock\ntap cross\n", coins: 299));
        Assert.Contains("left [button off]\nright [button off]\nUnlock [button off]\nback [button off]\nunlock_panel\n", shows[0]);
        Assert.DoesNotContain("car_panel", shows[0]);
        Assert.Contains("car_panel\n  buyDialuge\n    lock_txt \"300\"\nscoretext \"299\"\nleft [button]\nright [button]\nUnlock [button]\nback [button]\n", shows[1]);
        Assert.True(Shown("car_panel") && On("Unlock") && On("left") && On("right"));
        Assert.Equal(299, PlayerPrefs.GetInt("CheckPoint"));
    }

    [Fact]
    public void CarSelectionPlay_LoadsLevelSelectionAfterASecond_BackShowsAnAdAndGoesHome()
    {
        var shows = Shows(Play(ToCars + "tap Play\nwait 0.9\nshow\nwait 0.2\n"));
        Assert.Contains("\nloading\n", shows[0]);
        Assert.DoesNotContain("car0", shows[0]);
        Assert.Equal("LevelSelection", Scene);
        Assert.Contains("AdManagerNew.Ads\nscene MainPage\n", Play(ToCars + "tap back\n"));
    }

    [Fact]
    public void LevelSelection_OpensUpToTheSavedLevelAndLevelOneGoesThroughTheCutscene()
    {
        // With level 2 saved, Level1 to Level3 are on. Level4 stays off, so the tap prints "cannot
        // tap" and the scene does not change.
        var output = Play(ToLevels + "tap Level4\n", level: 2);
        Assert.Contains("cannot tap Level4", output);
        Assert.True(On("Level3") && Shown("lock4"));
        Assert.False(On("Level4") || Shown("lock3"));
        Assert.Equal("LevelSelection", Scene);
        var shows = Shows(Play(ToLevels + "tap Level1\nwait 0.9\nshow\nwait 0.2\n"));
        Assert.Contains("\nloading\n", shows[0]);
        Assert.Equal("CutScene", Scene);
        // With level 1 saved, Level2 goes straight to gameplay without a CutScene line, and it
        // records the chosen level as 2.
        Assert.DoesNotContain("scene CutScene", Play(ToLevels + "tap Level2\nwait 1.1\n", level: 1));
        Assert.Equal("gameplay", Scene);
        Assert.Equal(2, GameConstant.level_slct);
        Assert.Contains("AdManagerNew.Ads\nscene car selection\n", Play(ToLevels + "tap back\n"));
    }

    [Fact]
    public void Cutscene_ShowsTheFiguresAtSevenSecondsThenTypesTheBox_SkipGoesToGameplay()
    {
        // The cutscene loads about 1 s into the first wait. After a further 6.8 s the figures are
        // still hidden; 0.3 s later they are shown. Another 0.5 s shows the box only partly typed,
        // and the final 5 s complete it.
        var shows = Shows(Play(ToLevels + "tap Level1\nwait 1.1\nwait 6.8\nshow\nwait 0.3\nshow\nwait 0.5\nshow\nwait 5\n"));
        Assert.DoesNotContain("men1", shows[0]);
        Assert.Contains("img\nmen1\nmen2\nskip", shows[1]);
        Assert.Matches("\nbox\n  text \"S[^\"]*\"\n", shows[2]);
        Assert.DoesNotContain(GameConstant.obj_txt[0], shows[2]);
        Assert.Equal(GameConstant.obj_txt[0], TextOf("text"));
        shows = Shows(Play(ToLevels + "tap Level1\nwait 1.1\ntap skip\nwait 0.9\nshow\nwait 0.2\n"));
        Assert.Contains("\nloading\n", shows[0]);
        Assert.Equal("gameplay", Scene);
    }

    [Fact]
    public void GameplaySetUp_PlacesTheChosenTractorAndLevelAndWaitsOnTheObjective()
    {
        // 300 coins buy car 1, and level 2 saved unlocks Level3. Tractor 1 must then stand on
        // cube[2]. The first show finds time at 0 under the objective panel, and ok sets it back
        // to 1.
        var shows = Shows(Play(ToCars + "tap right\ntap Unlock\ntap Play\nwait 1.1\ntap Level3\nwait 1.1\nshow\ntap ok\n", coins: 300, level: 2));
        var gamePlay = GameObject.Find("GamePlay").GetComponent<GamePlay>();
        var tractor = GameObject.FindGameObjectWithTag("tractor_tag");
        Assert.Same(gamePlay.tracotr_obj[1], tractor);
        Assert.Equal(gamePlay.cube[2].transform.position, tractor.transform.position);
        Assert.True(Shown("level3") && Shown("modeltroly") && Shown("cary_obj0") && Shown("terin1"));
        Assert.False(Shown("level1") || Shown("levelcolider") || Shown("terin2") || Shown("obj_panel"));
        Assert.StartsWith("0, volume 1\n", shows[0]);
        Assert.Contains($"objtxt \"{GameConstant.obj_txt[2]}\"", shows[0]);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LevelSetUp_PicksTheTrolleyAndTerrainForEachLevel()
    {
        // Level 1 uses the level collider with terrain 1, level 5 uses the model trolley with
        // terrain 2, and level 8 uses terrain 3. Each run needs its level unlocked by the saved
        // level.
        Play(ToLevel(1));
        Assert.True(Shown("levelcolider") && Shown("terin1"));
        Assert.False(Shown("modeltroly") || Shown("cary_obj0"));
        Play(ToLevel(5), level: 4);
        Assert.True(Shown("modeltroly") && Shown("terin2"));
        Assert.False(Shown("levelcolider") || Shown("terin1") || Shown("terin3"));
        Play(ToLevel(8), level: 7);
        Assert.True(Shown("terin3"));
        Assert.False(Shown("terin1") || Shown("terin2"));
    }

    [Fact]
    public void Clock_CountsDownFromTheLevelsTimeAndFailsWhenItRunsOut()
    {
        // Ten and a half seconds after ok, the level 3 clock reads "02:04". The ring counter and
        // the total are separate labels.
        Play(ToLevel(3) + "tap ok\nwait 10.5\n", level: 2);
        Assert.Equal("02:04", TextOf("timetext"));
        Assert.Equal("0   /   ", TextOf("ring_txt"));
        Assert.Equal("6", TextOf("totl_ring"));
        // Level 1 has not failed at 58.9 s after ok, but has 0.2 s later, with time stopped. The
        // retry run shows that leaving the failed panel restores the volume.
        var shows = Shows(Play(ToLevel(1) + "tap ok\nwait 58.9\nshow\nwait 0.2\n"));
        Assert.DoesNotContain("failed_panel", shows[0]);
        Assert.True(Shown("failed_panel"));
        Assert.Equal(0, Time.timeScale);
        Play(ToLevel(1) + "tap ok\nwait 59.1\ntap retry\n");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void Rings_AreRemovedCountedAndPlayTheCoinAndTheHit()
    {
        // One ring raises the counter to 1 and leaves two active ring triggers. The coin sound and
        // the hit effect both start.
        Play(ToLevel(1) + "tap ok\ndrive ring_tag\n");
        Assert.Equal("1   /   ", TextOf("ring_txt"));
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("ring_tag").Length);
        Assert.True(GameObject.Find("coin").GetComponent<AudioSource>().isPlaying);
        Assert.True(GameObject.Find("Hit_01").GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void LevelOne_HitchingFadesSwapsTheTrolleyShowsTheCashAndCompletes()
    {
        // All three rings, then hitching. At 0.3 s the fade is showing, the level collider is
        // still there and the clock panel is hidden. At 1.3 s the model trolley has replaced it
        // and the cash reads 100. The complete panel only appears after a further 1.5 s.
        var shows = Shows(Play(ToLevel(1) + "tap ok\n" + Repeat("drive ring_tag\n", 3) + "drive troly_tag\nwait 0.3\nshow\nwait 1\nshow\nwait 1.5\n"));
        Assert.Contains("\nlevelcolider\n", shows[0]);
        Assert.Contains("\nfadeimg alpha", shows[0]);
        Assert.DoesNotContain("time_panel", shows[0]);
        Assert.Contains("\nmodeltroly\n", shows[1]);
        Assert.DoesNotContain("levelcolider", shows[1]);
        Assert.Contains("cashcount \"100\"", shows[1]);
        Assert.DoesNotContain("complete_panel", shows[1]);
        Assert.True(Shown("complete_panel"));
    }

    [Fact]
    public void Completion_NeedsEveryRingAndTheDelayedFlag()
    {
        // Two rings are not enough: hitching then leads to failure when the clock runs out. With
        // all three rings, 2.5 s after hitching is still too early for the complete panel, while
        // 2.8 s is enough.
        Play(ToLevel(1) + "tap ok\n" + Repeat("drive ring_tag\n", 2) + "drive troly_tag\nwait 60\n");
        Assert.False(Shown("complete_panel"));
        Assert.True(Shown("failed_panel"));
        Play(ToLevel(1) + "tap ok\n" + Repeat("drive ring_tag\n", 3) + "drive troly_tag\nwait 2.5\n");
        Assert.False(Shown("complete_panel"));
    }

    [Fact]
    public void LevelFour_LoadsTheCowDrivesOnAndDeliversIt()
    {
        // On level 4, parking loads load 1 (level − 3). Its pickup and the rock are removed,
        // rings0 appears and the cow sound plays. After eleven rings and the final park, the load
        // rests in landobj and 400 cash is shown. The coins become 50 + 400 = 450.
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

    [Fact]
    public void LevelTwo_CompletesAtThePickupAndStaysHeld()
    {
        // On level 2, the second park completes the level at the pickup, and the tractor is then
        // held. A second run waits 66 s before parking and must still end complete rather than
        // failed.
        var output = Play(ToLevel(2) + "tap ok\n" + Repeat("drive ring_tag\n", 4) + "drive park_tag\nwait 1\ndrive park_tag\nwait 3.2\n", level: 1);
        Assert.Contains("the tractor is held", output);
        Assert.True(Shown("cary_obj0") && Shown("complete_panel"));
        Assert.False(Shown("pick_obj0") || Shown("parking_area"));
        Assert.Equal("200", TextOf("cashcount"));
        Play(ToLevel(2) + "tap ok\n" + Repeat("drive ring_tag\n", 4) + "wait 66\ndrive park_tag\nwait 1\ndrive park_tag\nwait 3.2\n", level: 1);
        Assert.True(Shown("complete_panel"));
        Assert.False(Shown("failed_panel"));
    }

    [Fact]
    public void LevelTen_DeliveryRunsTheClosingCutsceneAndSkipGoesHome()
    {
        // On level 10, the closing cutscene replaces the vehicles about 2 s after the final park.
        // It runs at least 265 s more without a failure, and skip returns to MainPage.
        var shows = Shows(Play(ToLevel(10) + "tap ok\ndrive park_tag\nwait 0.2\n" + Repeat("drive ring_tag\n", 14) + "drive final_park\nwait 1.9\nshow\nwait 0.2\nshow\nwait 265\nshow\ntap skip\n", level: 9));
        Assert.DoesNotContain("cutscn", shows[0]);
        Assert.Contains("\ncutscn\n", shows[1]);
        Assert.Contains("skip [button]", shows[1]);
        Assert.DoesNotContain("vehicles", shows[1]);
        Assert.DoesNotContain("failed_panel", shows[2]);
        Assert.Equal("MainPage", Scene);
    }

    /// <summary>
    /// Three rings, the hitch, and 3 s, which is longer than the completion delay measured above.
    /// </summary>
    const string CompleteLevelOne = "tap ok\ndrive ring_tag\ndrive ring_tag\ndrive ring_tag\ndrive troly_tag\nwait 3\n";

    [Fact]
    public void LevelComplete_StopsTimeSavesTheLevelAddsTheCashAndLeaves()
    {
        // The coins become 20 + 100 = 120 and the saved level becomes 1. next then loads
        // LevelSelection, while home shows an ad and goes to MainPage.
        Play(ToLevel(1) + CompleteLevelOne + "show\ntap next\n", coins: 20);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.Equal(120, PlayerPrefs.GetInt("CheckPoint"));
        Assert.Equal("LevelSelection", Scene);
        Assert.Contains("AdManagerNew.Ads\nscene MainPage\n", Play(ToLevel(1) + CompleteLevelOne + "tap home\n"));
    }

    [Fact]
    public void Replaying_NeverLowersTheSavedLevelAndAddsTheCashAgain()
    {
        // Finishing level 1 with level 5 saved keeps 5, yet still pays 100 again: 1000 becomes
        // 1100.
        Play(ToLevel(1) + CompleteLevelOne, coins: 1000, level: 5);
        Assert.Equal(5, PlayerPrefs.GetInt("level"));
        Assert.Equal(1100, PlayerPrefs.GetInt("CheckPoint"));
    }

    [Fact]
    public void Failing_ZonesAndAFallingLoadShowTheFailedPanel_UnchildOnlySetsTheLoadFree()
    {
        // The failed zone shows its panel between 1.4 and 1.6 s later, with time and sound
        // stopped. retry leaves for LevelSelection with the volume back at 1.
        var shows = Shows(Play(ToLevel(1) + "tap ok\ndrive failed_tag\nwait 1.4\nshow\nwait 0.2\nshow\ntap retry\n"));
        Assert.DoesNotContain("failed_panel", shows[0]);
        Assert.StartsWith("0, volume 0\n", shows[1]);
        Assert.Contains("failed_panel\n    retry [button]", shows[1]);
        Assert.Equal("LevelSelection", Scene);
        Assert.Equal(1, AudioListener.volume);

        // A load dropped on terrain is detached and unfrozen, and the level fails about a second
        // later.
        shows = Shows(Play(ToLevel(3) + "tap ok\ndrop terain_tag\nwait 0.9\nshow\nwait 0.2\n", level: 2));
        var load = GameObject.Find("cary_obj0");
        Assert.Null(load.transform.parent);
        Assert.Equal(RigidbodyConstraints.None, load.GetComponent<Rigidbody>().constraints);
        Assert.DoesNotContain("failed_panel", shows[0]);
        Assert.True(Shown("failed_panel"));

        // The unchild trigger frees the load in the same way, but it removes itself and causes no
        // failure.
        Play(ToLevel(3) + "tap ok\ndrop unchild\nwait 1.2\n", level: 2);
        load = GameObject.Find("cary_obj0");
        Assert.Null(load.transform.parent);
        Assert.Equal(RigidbodyConstraints.None, load.GetComponent<Rigidbody>().constraints);
        Assert.False(Shown("unchild") || Shown("failed_panel"));
    }

    [Fact]
    public void PauseAndResume_StopAndStartTimeAndSound()
    {
        // Pause stops time and sound; resume sets both back to 1 and hides the panel.
        var shows = Shows(Play(ToLevel(1) + "tap ok\ntap pause\nshow\ntap resume\n"));
        Assert.StartsWith("0, volume 0\n", shows[0]);
        Assert.Contains("pause_panel\n    resume [button]", shows[0]);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.False(Shown("pause_panel"));
        // Going home from the pause panel also puts time and volume back to 1, as the first show
        // in the new scene reports.
        Assert.StartsWith("1, volume 1\n", Shows(Play(ToLevel(1) + "tap ok\ntap pause\ntap home\nwait 0.1\nshow\n"))[0]);
    }

    [Fact]
    public void Steering_SetsOneModeAtATime()
    {
        // The settings instance is captured once and read after each run, so each control tap must
        // overwrite both flags.
        var settings = RCC_Settings.Instance;
        Play(ToLevel(1) + "tap Tilt\n");
        Assert.True(settings.useAccelerometerForSteering && !settings.useSteeringWheelForSteering);
        Play(ToLevel(1) + "tap Wheel\n");
        Assert.True(!settings.useAccelerometerForSteering && settings.useSteeringWheelForSteering);
        Play(ToLevel(1) + "tap Arrows\n");
        Assert.False(settings.useAccelerometerForSteering || settings.useSteeringWheelForSteering);
    }

    [Fact]
    public void SmallParts_FadeSpinAdObjectAndTimedDestructor()
    {
        // The splash is shown at start and gone after a second. The second ad script is added
        // outside a scene build, so its Awake runs inside AddComponent and removes the duplicate
        // at once.
        var shows = Shows(Play("show\nwait 1\n"));
        Assert.Contains("\nsplash\n", shows[0]);
        Assert.False(Shown("splash"));
        new GameObject("second ad") { tag = "ad" }.AddComponent<adsPrefabHandler>();
        Assert.False(Shown("second ad"));
        Assert.True(Shown("ad"));

        Play(ToCars + "wait 1\n");
        // For a rotation of θ about y, the quaternion's y component is sin(θ/2), so θ = 2·asin(y)
        // in degrees. After one second it must lie between 50 and 60.
        double degrees = 2 * Math.Asin(GameObject.Find("cars_obj").transform.rotation.y) * 180 / Math.PI;
        Assert.InRange(degrees, 50, 60);

        // Pausing 0.22 s after hitching freezes the fade with the image's own alpha at 0.2, while
        // its colour stays opaque black.
        Play(ToLevel(1) + "tap ok\ndrive troly_tag\nwait 0.22\ntap pause\nwait 0.1\n");
        var image = GameObject.Find("fadeimg").GetComponent<Image>();
        Assert.Equal(0.2f, image.alpha, 3);
        Assert.Equal(new Color(0, 0, 0, 1), image.color);
    }
}
