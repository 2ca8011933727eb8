// Does what the Unity player does for this game: boots scene 0, runs the frames and turns typed commands into
// taps, drags, keys and waits (shared/SCENE.md). Program and the tests both start the game through here.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Game
{
    /// <summary>Loads scene 0 and runs two frames: scene 0's, which loads scene 1, then scene 1's first.</summary>
    public static void Boot(int? seed, string prefs)
    {
        // Host state is reset first so a second Boot, as a test restarting the game does, starts
        // clean. The prefs file and seed are applied before the scenes are registered and loaded,
        // so code that runs while scene 0 and scene 1 load already sees them.
        Host.Reset();
        if (prefs != null)
        {
            Host.SetPrefsFile(prefs);
        }
        if (seed.HasValue)
        {
            Host.Seed(seed.Value);
        }
        // The builders for both scenes must be registered before scene 0 loads, because scene 0's
        // frame asks for scene 1.
        Scenes.Register();
        Host.LoadScene(0);
        Host.Step();
        Host.Step();
    }

    /// <summary>Runs one command line; false once the game has quit.</summary>
    public static bool Execute(string line, TextWriter output)
    {
        // Splits at the first run of spaces into at most two words. For example, "drag 400 -80"
        // gives command "drag" and argument "400 -80". A blank line gives no words, so the command
        // is "" and nothing happens.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        // The argument is trimmed so that extra spaces between the command and its argument never
        // reach the path, number or key lookups.
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (command)
        {
            case "tap":
                // Only a single match is tapped. For none or several matches, a message is printed
                // and no frame runs, so the game state stays as it was.
                var found = Host.FindAll(argument);
                if (found.Count != 1)
                {
                    output.WriteLine(found.Count == 0
                        ? "no active object ends with " + argument
                        : "several objects end with " + argument + ": " + string.Join(", ", found.Select(Host.PathOf)));
                    break;
                }
                // One frame is stepped after the OnClick message so that the click's effects show
                // before the next command.
                found[0].SendMessage("OnClick");
                Host.Step();
                break;
            case "drag":
                string[] d = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                // Both numbers are parsed with the invariant culture, so "0.5" means half on any
                // machine locale. Anything other than exactly two numbers prints the usage and
                // does nothing.
                if (d.Length != 2 || !float.TryParse(d[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float dx)
                    || !float.TryParse(d[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float dy))
                {
                    output.WriteLine("drag takes DX DY");
                    break;
                }
                Drag(dx, dy);
                break;
            case "key":
                // This Enum.TryParse overload matches names case-sensitively, so "Escape" works
                // but "escape" prints the list of key names.
                if (!Enum.TryParse(argument, out KeyCode key))
                {
                    output.WriteLine("no key " + argument + "; keys: " + string.Join(", ", Enum.GetNames(typeof(KeyCode))));
                    break;
                }
                Host.PressKey(key);
                Host.Step();
                break;
            case "wait":
                // Parsed with the invariant culture, like drag.
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                {
                    output.WriteLine("wait takes SECONDS");
                    break;
                }
                Host.Run(seconds);
                break;
            case "look":
                Look(output);
                break;
            case "quit":
                // Returns at once, without stepping a frame or checking Host.QuitRequested.
                return false;
            case "":
                break;
            default:
                output.WriteLine("commands: tap PATH, drag DX DY, key NAME, wait SECONDS, look, quit");
                break;
        }
        // Every other command, including a failed one, reports whether a frame it ran made the
        // game ask to quit.
        return !Host.QuitRequested;
    }

    /// <summary>Presses at the centre, moves DX, DY over 10 frames (slow, then faster, as a finger does), releases.</summary>
    static void Drag(float dx, float dy)
    {
        // The move fraction is i*i/100, so it grows as 0.01, 0.04, 0.09 … 1. For "drag 400 -80",
        // frame 5 is at centre+(100,-20) and frame 10 is already at the full offset. The whole
        // drag is 12 frames.
        Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        Vector3 move = new Vector3(dx, dy, 0);
        // The three flags go true/true/false on the press frame, true/false/false while moving and
        // false/false/true on release.
        Host.SetMouse(centre, true, true, false);
        Host.Step();
        for (int i = 1; i <= 10; i++)
        {
            Host.SetMouse(centre + move * (i * i / 100f), true, false, false);
            Host.Step();
        }
        Host.SetMouse(centre + move, false, false, true);
        Host.Step();
    }

    static void Look(TextWriter output)
    {
        // Only active objects on the UI layer are printed, one line per component kind. An object
        // with both a label and a sprite prints two lines.
        foreach (GameObject go in Host.Objects.Where(o => o.layer == Scenes.UI && o.activeInHierarchy))
        {
            string path = Host.PathOf(go);
            UILabel label = go.GetComponent<UILabel>();
            UISprite sprite = go.GetComponent<UISprite>();
            UISlider slider = go.GetComponent<UISlider>();
            UIToggle toggle = go.GetComponent<UIToggle>();
            if (label != null)
            {
                output.WriteLine(path + ": \"" + label.text + "\"");
            }
            if (sprite != null)
            {
                output.WriteLine(path + ": sprite " + sprite.spriteName);
            }
            if (slider != null)
            {
                output.WriteLine(path + ": slider " + slider.value.ToString("F2", CultureInfo.InvariantCulture));
            }
            if (toggle != null)
            {
                output.WriteLine(path + ": toggle " + (toggle.value ? "on" : "off"));
            }
        }
        output.WriteLine("screen " + Screen.width + "x" + Screen.height);
        // Without a Vecter3Position instance, only the UI lines and the screen size are printed.
        Vecter3Position positions = Vecter3Position.Instance;
        if (positions == null)
        {
            return;
        }
        // Slot 0 is read whenever look runs. Speed and health are added only when that object has
        // PlayerFlay or PlayerHealth.
        Transform diver = positions.OBGmanager[0];
        PlayerFlay flight = diver.GetComponent<PlayerFlay>();
        PlayerHealth health = diver.GetComponent<PlayerHealth>();
        output.WriteLine("diver " + diver.position + " rotation " + diver.rotation
            + (flight == null ? "" : " speed " + flight.MoveSpeed.ToString("F1", CultureInfo.InvariantCulture))
            + (health == null ? "" : " health " + health.Playerhealth));
        // There is no null check here: it relies on slot 9 holding the game camera, which
        // Scenes.BuildGame gives an ImageEffect_GaussianBlur.
        output.WriteLine("blur " + positions.OBGmanager[9].GetComponent<ImageEffect_GaussianBlur>().BlurSize.ToString("F2", CultureInfo.InvariantCulture));
        foreach (Transform racer in positions.Follower)
        {
            output.WriteLine(racer.name + " " + racer.position);
        }
    }
}
