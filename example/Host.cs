// The host's part that Unity plays on a phone: it loads the scenes, steps the frames and turns
// typed commands into taps, keys, touches, mouse presses, collisions and frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host {
    const float Frame = 1f / 30;

    public static void Start(bool android, string prefsFile) {
        Scenes.Register();
        Screen.width = 800;
        Screen.height = 480;
        Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer;
        PlayerPrefs.Use(prefsFile);
        Application.LoadLevel("MainMenu");
        Frames(1);
    }

    /// <summary>Steps the frames, and one more after a level load so that the new scene has started.</summary>
    static void Frames(int count) {
        int loads = Engine.loads;
        for (int i = 0; i < count; i++) Engine.Step(Frame);
        if (Engine.loads != loads) Engine.Step(Frame);
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    /// <summary>Runs one typed command; false once the player quits.</summary>
    public static bool Do(string line) {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length == 0 ? "" : words[0];
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        GameObject elephant = GameObject.Find("Elephant");
        if ((command == "tap" || command == "hit" || command == "enter") && target == null) {
            Console.WriteLine((words.Length > 1 ? words[1] : "that") + " is not shown");
            return true;
        }
        if ((command == "hit" || command == "enter") && elephant == null) {
            Console.WriteLine("no elephant here");
            return true;
        }
        switch (command) {
            case "tap":
                target.SendMessage("OnMouseDown");
                Frames(1);
                target.SendMessage("OnMouseUp");
                Frames(1);
                break;
            case "key":
                Input.SetKey(words[1], true);
                Frames(1);
                Input.SetKey(words[1], false);
                Frames(1);
                break;
            case "touch":
                Input.SetTouch(words.Length > 3 ? (int)Number(words[3]) : 0, new Vector2(Number(words[1]), Number(words[2])));
                Frames(1);
                break;
            case "lift":
                Input.SetTouch(words.Length > 1 ? (int)Number(words[1]) : 0, null);
                Frames(1);
                break;
            case "background":
            case "foreground":
                foreach (GameObject go in Engine.objects.ToList()) go.SendMessage("OnApplicationPause", command == "background");
                break;
            case "mouse":
                Input.SetMouse(new Vector3(Number(words[1]), Number(words[2]), 0), true);
                Frames(1);
                break;
            case "mouseup":
                Input.SetMouse(Input.mousePosition, false);
                Frames(1);
                break;
            case "hit":
                target.SendMessage("OnCollisionEnter", new Collision(elephant.collider));
                Frames(1);
                break;
            case "enter":
                target.SendMessage("OnTriggerEnter", elephant.collider);
                Frames(1);
                break;
            case "wait":
                Frames((int)Math.Round(Number(words[1]) / Frame));
                break;
            case "look":
                Look(elephant);
                break;
            case "quit":
                foreach (GameObject go in Engine.objects.ToList()) go.SendMessage("OnApplicationQuit");
                return false;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + command);
                break;
        }
        return true;
    }

    static void Look(GameObject elephant) {
        Console.WriteLine("scene " + Application.loadedLevelName);
        foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy)) {
            List<string> parts = new List<string>();
            TextMesh text = go.GetComponent<TextMesh>();
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            Animation clip = go.GetComponent<Animation>();
            if (text != null) parts.Add("text \"" + text.text.Replace("\n", "\\n") + "\"");
            if (sprite != null && sprite.sprite != null) parts.Add("sprite " + sprite.sprite.name);
            if (go.audio != null && go.audio.isPlaying) parts.Add("sound playing");
            if (clip != null && clip.playing != null) parts.Add("clip " + clip.playing);
            if (parts.Count > 0) Console.WriteLine(go.name + ": " + string.Join(", ", parts));
        }
        if (elephant != null) {
            Vector3 forward = elephant.transform.TransformDirection(Vector3.forward);
            double heading = (Math.Atan2(forward.x, forward.z) * 180 / Math.PI + 360) % 360;
            Console.WriteLine("elephant at " + elephant.transform.position + " heading " + Math.Round(heading));
        }
    }
}

public static class Program {
    public static void Main(string[] args) {
        int prefs = Array.IndexOf(args, "--prefs");
        Host.Start(args.Contains("--android"), prefs >= 0 && prefs + 1 < args.Length ? args[prefs + 1] : "PlayerPrefs.txt");
        string line;
        while ((line = Console.ReadLine()) != null) {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            if (!Host.Do(line)) break;
        }
    }
}
