/*
 * Turns one text line into simulated input or physics messages, then advances the engine host by
 * whole frames. Boot points PlayerPrefs at a file and builds the first scene, so it must come
 * before any Run. Run splits the line and dispatches on its first word; Report and Show look
 * objects up by name or tag and print through the host.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The typed commands of the example: input for one frame, waits, the physics reports, and what a
/// screen would show of an object. Each command runs at least one frame.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Reads the prefs file, then builds scene 0, which loads scene 1 once the managers are ready.
    /// </summary>
    public static void Boot(string prefsPath)
    {
        // The path is assigned before any scene is built, so prefs read or written from then on
        // use this file.
        PlayerPrefs.FilePath = prefsPath;
        Scenes.Load();
    }

    public static void Run(string line)
    {
        // Runs of spaces and tabs count as one separator: "tap  10 20" with two spaces still gives
        // the three words tap, 10 and 20.
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "tap":
                // Begins in this frame and lifts in the next.
                Input.AddTouch(new Vector2(Number(words[1]), Number(words[2])), TouchPhase.Began);
                EngineHost.Step();
                EngineHost.Step();
                break;
            case "click":
                Input.PressMouseButton(0);
                EngineHost.Step();
                break;
            case "key":
                // Parsing ignores case, so "key space" and "key Space" both give KeyCode.Space; an
                // unknown name throws.
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                EngineHost.Step();
                break;
            case "wait":
                // Seconds become frames, rounded and at least one: with a frame time of 0.02,
                // "wait 0.5" gives 25 frames and "wait 0" gives 1. Math.Round sends halves to the
                // even neighbour, so 2.5 frames runs 2.
                int frames = Math.Max(1, (int)Math.Round(Number(words[1]) / EngineHost.FrameTime));
                for (int i = 0; i < frames && !Application.QuitRequested; i++)
                {
                    EngineHost.Step();
                }
                break;
            case "hit":
            case "enter":
            case "exit":
                Report(words[0], words[1], words[2]);
                EngineHost.Step();
                break;
            case "show":
                Show(words[1]);
                EngineHost.Step();
                break;
            default:
                EngineHost.Print("unknown command: " + line);
                break;
        }
    }

    static float Number(string text)
    {
        // Invariant culture makes "0.5" parse as one half under any locale; malformed text throws.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// What the physics engine would report to pObject about the first object tagged pTag.
    /// </summary>
    static void Report(string kind, string objectName, string tag)
    {
        GameObject target = GameObject.Find(objectName);
        Collider2D collider = null;
        foreach (GameObject gameObject in EngineHost.Objects)
        {
            // Keeps the first active object with the tag, in list order, that has a Collider2D. A
            // tagged object without one leaves collider null, so the search goes on to the next.
            if (collider == null && gameObject.tag == tag && gameObject.activeInHierarchy)
            {
                collider = gameObject.GetComponent<Collider2D>();
            }
        }
        if (target == null || collider == null)
        {
            EngineHost.Print("no active " + (target == null ? "object " + objectName : "collider tagged " + tag));
            return;
        }
        if (kind == "hit")
        {
            target.SendMessage("OnCollisionEnter2D", new Collision2D(collider, target.transform.position));
        }
        else
        {
            // enter and exit pass the collider itself, while hit wraps it in a Collision2D at the
            // target's position.
            target.SendMessage(kind == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D", collider);
        }
    }

    static void Show(string objectName)
    {
        GameObject shown = EngineHost.Objects.Find(o => o.name == objectName);
        if (shown == null)
        {
            EngineHost.Print("no object " + objectName);
            return;
        }
        Transform t = shown.transform;
        string text = string.Format(CultureInfo.InvariantCulture, "{0}: {1}, position {2}, scale {3}, angle {4:0.0}",
            objectName, shown.activeInHierarchy ? "active" : "inactive", (Vector2)t.position, t.localScale, t.localRotation.eulerAngles.z);
        Graphic graphic = shown.GetComponent<Graphic>();
        SpriteRenderer spriteRenderer = shown.GetComponent<SpriteRenderer>();
        if (graphic != null || spriteRenderer != null)
        {
            text += ", colour " + (graphic != null ? graphic.color : spriteRenderer.color);
        }
        Image image = shown.GetComponent<Image>();
        // An Image wins over a SpriteRenderer even when it has no sprite, and then no sprite is
        // printed.
        Sprite sprite = image != null ? image.sprite : spriteRenderer != null ? spriteRenderer.sprite : null;
        if (sprite != null)
        {
            text += ", sprite " + sprite.name;
        }
        AudioSource source = shown.GetComponent<AudioSource>();
        if (source != null)
        {
            // Two decimals, so a volume of 0.8 prints as 0.80.
            text += string.Format(CultureInfo.InvariantCulture, ", volume {0:0.00}", source.volume);
        }
        EngineHost.Print(text);
    }
}
