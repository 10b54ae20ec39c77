// The scenes that the game loads, built as the Unity player would load them from the scene files:
// the objects, names, tags, array sizes and inspector values that the scripts read, and the
// handler wired to each button.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

static class Scenes
{
    public static void Build(string scene)
    {
        // The loop calls this while building is set, so no Awake or OnEnable runs during
        // construction. The loop sends them afterwards, once fields are wired. An unknown name
        // builds nothing and leaves an empty scene.
        switch (scene)
        {
            case "MainPage":
                var main = Make<MainpageScript>("MainpageScript");
                // A null parent makes each button a scene root. Each handler is bound to the one
                // script instance made just above.
                MakeButton("Play", null, main.play_buton);
                MakeButton("Exit", null, main.exit_buton);
                MakeButton("More", null, main.more_buton);
                MakeButton("Rate", null, main.rate_buton);
                MakeButton("SoundOff", null, () => main.sound_buton(1));
                MakeButton("SoundOn", null, () => main.sound_buton(2));
                // The AudioSource is tagged "horn", so it can be found by tag as well as by name.
                Make<AudioSource>("horn").gameObject.tag = "horn";
                // Loading indicators start hidden here and in every scene; only the scripts switch
                // them on.
                main.loading = Make("loading", null, false);
                Make<adsPrefabHandler>("ad").gameObject.tag = "ad";
                Make<TimedObjectDestructor>("splash");
                break;
            case "car selection":
                var cars = Make<CarSelectionScriot1>("CarSelectionScriot1");
                cars.cars_obj = Make("cars_obj");
                cars.cars_obj.AddComponent<carmove>();
                // The cars array, the car objects and costofcars all have four entries, indexed by
                // car number. Only car0 starts active.
                cars.cars = new GameObject[4];
                for (int i = 0; i < 4; i++)
                    cars.cars[i] = Make("car" + i, cars.cars_obj, i == 0);
                cars.car_panel = Make("car_panel");
                cars.PlayButton = MakeButton("Play", cars.car_panel, cars.play_buton);
                cars.buyDialuge = Make("buyDialuge", cars.car_panel);
                cars.lock_txt = MakeText("lock_txt", cars.buyDialuge);
                cars.scoretext = MakeText("scoretext", null);
                MakeButton("left", null, cars.back_button);
                MakeButton("right", null, cars.next_buton);
                // The Unlock button is kept in buyBTN as well as the Play button in PlayButton, so
                // the script can switch between the two per car.
                cars.buyBTN = MakeButton("Unlock", null, cars.buyCar);
                MakeButton("back", null, cars.scene_back_btn);
                cars.loading = Make("loading", null, false);
                cars.unlock_panel = Make("unlock_panel", null, false);
                MakeButton("ok", cars.unlock_panel, cars.ok_butn);
                MakeButton("cross", cars.unlock_panel, cars.cross_buton);
                // Prices are strings indexed like cars, so car 3 shows "900". Changing the number
                // of cars needs this array changed with it.
                cars.costofcars = new[] { "0", "300", "600", "900" };
                break;
            case "LevelSelection":
                var levels = Make<LevelSelection>("LevelSelection");
                levels.butons = new GameObject[10];
                levels.locks = new GameObject[10];
                for (int i = 0; i < 10; i++)
                {
                    // A copy is taken per iteration because the lambda captures it. Capturing i,
                    // which the for loop shares, would make every button call level_butons(11).
                    int level = i + 1;
                    levels.butons[i] = MakeButton("Level" + level, null, () => levels.level_butons(level));
                    // All ten level buttons start switched off; the script switches on those the
                    // saved level allows.
                    levels.butons[i].GetComponent<Button>().interactable = false;
                    // Each lock is a child of its button, so it disappears whenever the button
                    // does.
                    levels.locks[i] = Make("lock" + level, levels.butons[i]);
                }
                MakeButton("back", null, levels.back_buton);
                levels.loading = Make("loading", null, false);
                levels.mode_panel = Make("mode_panel", null, false);
                break;
            case "CutScene":
                var cut = Make<CutSceneScript>("CutSceneScript");
                cut.img = Make("img", null, false);
                cut.men1 = Make("men1", null, false);
                cut.men2 = Make("men2", null, false);
                cut.box = Make("box", null, false);
                // The box text starts as the first objective, and ObjectiveTextTyper on the same
                // object works on that label.
                MakeText("text", cut.box, GameConstant.obj_txt[0]).gameObject.AddComponent<ObjectiveTextTyper>();
                MakeButton("skip", null, cut.skip_btn);
                cut.loading = Make("loading", null, false);
                break;
            case "gameplay":
                BuildGameplay();
                break;
        }
    }

    static void BuildGameplay()
    {
        var play = Make<GamePlay>("GamePlay");
        play.levels = new GameObject[10];
        play.cube = new GameObject[10];
        // The sizes follow the indexing below. pick uses max(0, level − 3), so levels 2 and 4 to
        // 10 give 0 to 7 (eight entries). rings and rock use level − 4, so levels 4 to 10 give 0
        // to 6 (seven entries). Level 3 has no pickup.
        var pick = new GameObject[8];
        var rings = new GameObject[7];
        var rock = new GameObject[7];
        for (int i = 0; i < 10; i++)
        {
            int level = i + 1;
            var holder = play.levels[i] = Make("level" + level, null, false);
            play.cube[i] = Make("cube" + i, null, false);
            // Cube n sits at x = 10 × (n + 1), so level 3 uses cube[2] at x = 30. The tractor is
            // placed on that cube's position.
            play.cube[i].transform.position = new Vector3(10 * level, 0, 0);
            // The load waits at the pickup on level 2 (pick_obj[0]) and levels 4 to 10 (level minus 3).
            if (level == 2 || level >= 4)
            {
                // Level 2 gives 2 − 3 = −1, which Math.Max lifts to 0. Level 4 gives 1, and level
                // 10 gives 7.
                int load = Math.Max(0, level - 3);
                pick[load] = Make("pick_obj" + load, holder);
                MakeTrigger("park", holder, "park_tag");
                // The parking area carries its name as its tag too.
                Make("parking_area", holder, true, "parking_area");
            }
            if (level >= 3)
                MakeTrigger("final_park", holder, "final_park");
            // From level 4 the rings appear once the load is on: rings and rock index level minus 4.
            if (level >= 4)
            {
                rock[level - 4] = Make("rock" + (level - 4), holder);
                // From here on, holder is the hidden rings group, so that level's rings are
                // created inside it. For levels 1 to 3, holder is still the level itself.
                holder = rings[level - 4] = Make("rings" + (level - 4), holder, false);
            }
            // Every ring shares ring_tag, so a drive reaches the first active ring in creation
            // order.
            for (int ring = 0; ring < GameConstant.toatlring[i]; ring++)
                MakeTrigger("ring", holder, "ring_tag");
        }

        play.modeltroly = Make("modeltroly");
        var pickobj = Make("pickobj", play.modeltroly);
        var cary = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            // The eight loads match pick's indices, so the load for a pickup is cary_obj with the
            // same number. Each starts hidden, with a falling script and a fully frozen Rigidbody.
            cary[i] = Make("cary_obj" + i, pickobj, false);
            cary[i].AddComponent<fallingobjScript>();
            cary[i].AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        }
        // The load inside landobj starts hidden and is the delivered load's resting place.
        Make("load", Make("landobj"), false);
        // The three terrain triggers share terain_tag, so a drop hits whichever of them is active
        // first.
        play.levelcolider = MakeTrigger("levelcolider", null, "troly_tag");
        play.terin1 = MakeTrigger("terin1", null, "terain_tag");
        play.terin2 = MakeTrigger("terin2", null, "terain_tag");
        play.terin3 = MakeTrigger("terin3", null, "terain_tag");
        MakeTrigger("failed", null, "failed_tag");
        MakeTrigger("unchild", null, "unchild");
        foreach (var sound in new[] { "cow", "goat", "stag", "coin" })
            Make<AudioSource>(sound);
        Make<ParticleSystem>("Hit_01");
        var fadeimg = Make("fadeimg", null, false);
        fadeimg.AddComponent<Image>();
        fadeimg.AddComponent<FadeManager>();
        var final_parking = Make("final_parking");
        var cutscn = Make("cutscn", null, false);
        var rcc_cam = Make("rcc_cam");
        var rcc_can = Make("rcc_can");

        var vehicles = Make("vehicles");
        play.tracotr_obj = new GameObject[4];
        var drivers = new MainCollider[4];
        for (int i = 0; i < 4; i++)
        {
            // All four tractors share one name and one tag and start inactive.
            // FindGameObjectWithTag therefore returns whichever one the scripts activate, which is
            // then the tractor driven.
            var tractor = play.tracotr_obj[i] = Make("Model_Truck1", vehicles, false, "tractor_tag");
            tractor.AddComponent<Rigidbody>();
            // Fields are set after AddComponent, but Awake and OnEnable only run once Build has
            // returned, so the scripts see every reference set.
            var driver = drivers[i] = tractor.AddComponent<MainCollider>();
            driver.fadeimg = fadeimg;
            driver.vehicles = vehicles;
            driver.final_parking = final_parking;
            driver.cutscn = cutscn;
            driver.rcc_cam = rcc_cam;
            driver.rcc_can = rcc_can;
            driver.cary_obj = cary;
            driver.pick_obj = pick;
            driver.rings = rings;
            driver.rock = rock;
            // Each tractor also gets a ColliderScript wired to the same level collider, model
            // trolley and fade image. All four tractors share these objects.
            var hitch = tractor.AddComponent<ColliderScript>();
            hitch.troly = play.levelcolider;
            hitch.model_troly = play.modeltroly;
            hitch.fadeimg = fadeimg;
        }

        // Built last, so that UiManager.Start, which pauses under the objective panel, runs after the other Starts.
        var ui = Make<UiManager>("UIScript");
        var canvas = ui.gameObject;
        // The panel order matters: 0 is pause, 1 is complete and 2 is failed. The buttons below
        // are attached by these indices.
        ui.panels = new[] { Make("pause_panel", canvas, false), Make("complete_panel", canvas, false), Make("failed_panel", canvas, false) };
        MakeButton("resume", ui.panels[0], ui.resume_buton);
        MakeButton("next", ui.panels[1], ui.next_button);
        MakeButton("retry", ui.panels[2], ui.retry_buton);
        // Every panel gets a child named "home". Tapping "home" finds the first active one in
        // creation order, which is the only one when a single panel is shown.
        foreach (var panel in ui.panels)
            MakeButton("home", panel, ui.home_buton);
        MakeButton("pause", canvas, ui.pause_buton);
        ui.obj_panel = Make("obj_panel", canvas);
        ui.objtxt = MakeText("objtxt", ui.obj_panel);
        MakeButton("ok", ui.obj_panel, ui.ok_button);
        ui.time_panel = Make("time_panel", canvas);
        ui.timetext = MakeText("timetext", ui.time_panel);
        ui.ring_txt = MakeText("ring_txt", ui.time_panel);
        ui.totl_ring = MakeText("totl_ring", ui.time_panel);
        ui.cashcount = MakeText("cashcount", canvas);
        MakeButton("Tilt", canvas, () => ui.control_buton(1));
        MakeButton("Wheel", canvas, () => ui.control_buton(2));
        MakeButton("Arrows", canvas, () => ui.control_buton(3));
        // The skip button is made last, so it is hidden and handed to each driver only after all
        // of them exist.
        var skip = MakeButton("skip", canvas, ui.skip);
        skip.SetActive(false);
        foreach (var driver in drivers)
            driver.skip = skip;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var gameObject = new GameObject(name) { tag = tag };
        // The parent is set before SetActive, so activeInHierarchy already takes the parent into
        // account. During a build, SetActive's refresh is skipped anyway.
        gameObject.transform.parent = parent?.transform;
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// Objects made this way are always active and untagged.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

    static GameObject MakeButton(string name, GameObject parent, Action onClick)
    {
        var button = Make<Button>(name, parent);
        button.onClick = onClick;
        return button.gameObject;
    }

    static Text MakeText(string name, GameObject parent, string text = "")
    {
        var label = Make<Text>(name, parent);
        label.text = text;
        return label;
    }

    static GameObject MakeTrigger(string name, GameObject parent, string tag)
    {
        var trigger = Make(name, parent, true, tag);
        // Drive and Drop pass the target's Collider. Without one, they would hand the scripts
        // null.
        trigger.AddComponent<Collider>();
        return trigger;
    }
}
