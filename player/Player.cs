// The start: does the Unity player's part. It loads MainPage, builds each scene that the game loads
// (Scenes.cs), and turns the lines it reads into taps, drives, drops, waits and shows.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    public static void Main() => Run(Console.In);

    public static void Run(TextReader input)
    {
        // The invariant culture makes "wait 1.1" parse with a dot on any machine, and makes the
        // "0.##" alpha in show print with a dot as well.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The loop calls Scenes.Build when a requested scene load is carried out at the end of a
        // frame, so it must be set before the first LoadScene.
        PlayerLoop.buildScene = Scenes.Build;
        PlayerLoop.running = true;
        // The first frame loads MainPage, the second starts its scripts.
        SceneManager.LoadScene("MainPage");
        PlayerLoop.Frame();
        PlayerLoop.Frame();
        string line;
        // The loop ends at the end of input, or when Application.Quit clears running (the Exit
        // button). A long wait also stops early then.
        while (PlayerLoop.running && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
                continue;
            int space = line.IndexOf(' ');
            string command = space < 0 ? line : line.Substring(0, space);
            // Everything after the first space, trimmed, is the argument. "tap Level1" gives the
            // command "tap" and the argument "Level1".
            string argument = space < 0 ? "" : line.Substring(space + 1).Trim();
            if (command == "quit")
                return;
            // A wait runs Math.Round(seconds × 50) frames: "wait 0.9" runs 45 and "wait 1.1" runs
            // 55. A wait whose argument does not parse as a number falls through to "unknown
            // command".
            if (command == "show")
                Show();
            else if (command == "wait" && double.TryParse(argument, out double seconds))
                for (int frame = (int)Math.Round(seconds * 50); frame > 0 && PlayerLoop.running; frame--)
                    PlayerLoop.Frame();
            else if (command == "tap" || command == "drive" || command == "drop")
            {
                if (command == "tap")
                    Tap(argument);
                else if (command == "drive")
                    Drive(argument);
                else
                    Drop(argument);
                // One frame follows each action, so Start, Update and due coroutines react, and
                // any scene load the handler asked for happens before the next line is read.
                PlayerLoop.Frame();
            }
            else
                Console.WriteLine("unknown command: " + line);
        }
    }

    /// <summary>Presses the active button of that name if it is interactable.</summary>
    static void Tap(string name)
    {
        // Find only sees objects that are active in hierarchy, so a hidden button is reported the
        // same way as a missing or switched-off one.
        var button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null || !button.interactable)
        {
            Console.WriteLine("cannot tap " + name);
            return;
        }
        try
        {
            // An exception from the handler is logged and the run goes on; the frame after the
            // action still runs.
            button.onClick();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>The tractor drives into the first active object with the tag: its scripts get OnTriggerEnter.</summary>
    static void Drive(string tag)
    {
        var tractor = Tagged("tractor_tag");
        // The target is looked up only when a tractor was found, so at most one "nothing tagged"
        // line is printed.
        var target = tractor == null ? null : Tagged(tag);
        if (target == null)
            return;
        if (tractor.GetComponent<Rigidbody>().isKinematic)
            Console.WriteLine("the tractor is held");
        else
            tractor.BroadcastMessage("OnTriggerEnter", target.GetComponent<Collider>());
    }

    /// <summary>Each load on the trolley hits the first active object with the tag.</summary>
    static void Drop(string tag)
    {
        var target = Tagged(tag);
        if (target == null)
            return;
        // FindObjectsOfType returns only active objects, so only the loads shown on the trolley at
        // that moment get the collision.
        foreach (var load in UnityEngine.Object.FindObjectsOfType<fallingobjScript>())
            load.gameObject.BroadcastMessage("OnCollisionEnter", new Collision { collider = target.GetComponent<Collider>() });
    }

    static GameObject Tagged(string tag)
    {
        var found = GameObject.FindGameObjectWithTag(tag);
        if (found == null)
            Console.WriteLine("nothing tagged " + tag);
        return found;
    }

    static void Show()
    {
        // Tests split the output on ", timeScale ", so this first line's format must keep that
        // separator.
        Console.WriteLine($"scene {SceneManager.GetActiveScene().name}, timeScale {Time.timeScale}, volume {AudioListener.volume}");
        foreach (var transform in UnityEngine.Object.FindObjectsOfType<Transform>())
            if (transform.parent == null)
                Show(transform, "");
    }

    static void Show(Transform transform, string indent)
    {
        var gameObject = transform.gameObject;
        // An inactive object and its whole subtree are left out, so a name in the output means it
        // is active in hierarchy.
        if (!gameObject.activeInHierarchy)
            return;
        string line = indent + gameObject.name;
        if (gameObject.GetComponent<Text>() is Text text)
            line += $" \"{text.text}\"";
        if (gameObject.GetComponent<Button>() is Button button)
            line += button.interactable ? " [button]" : " [button off]";
        if (gameObject.GetComponent<Image>() is Image image)
            line += $" alpha {image.color.a * image.alpha:0.##}";
        if (gameObject.GetComponent<Rigidbody>()?.isKinematic == true)
            line += " kinematic";
        if (gameObject.GetComponent<AudioSource>()?.isPlaying == true)
            line += " playing";
        Console.WriteLine(line);
        for (int i = 0; i < transform.childCount; i++)
            Show(transform.GetChild(i), indent + "  ");
    }
}
