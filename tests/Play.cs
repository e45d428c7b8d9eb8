using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GssAdSdk;
using UnityEngine;

/// <summary>Drives the example in-process, as a player types, from a fresh install.</summary>
public static class Play {
    static readonly Type[] statics = {
        typeof(StaticVariables), typeof(MainMenuClickListener), typeof(ClickListeners), typeof(MelrovikAds),
        typeof(GooglePlayCenterWrapper), typeof(Engine), typeof(Time), typeof(Application), typeof(Input)
    };
    static StringWriter output;

    /// <summary>Launches with static state as at a start and these prefs (key=value lines).</summary>
    public static string Start(bool android = false, params string[] prefs) {
        foreach (Type t in statics) Reset(t);
        string file = Path.GetTempFileName();
        File.WriteAllLines(file, prefs);
        output = new StringWriter();
        Console.SetOut(output);
        Host.Start(android, file);
        return output.ToString();
    }

    static readonly Dictionary<FieldInfo, object> launch = new Dictionary<FieldInfo, object>();

    static Play() {
        foreach (Type t in statics) foreach (FieldInfo f in Fields(t)) launch[f] = f.GetValue(null);
    }

    static IEnumerable<FieldInfo> Fields(Type type) {
        return type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral);
    }

    /// <summary>Puts a type's static fields back as they were at launch, with its collections empty.</summary>
    public static void Reset(Type type) {
        foreach (FieldInfo f in Fields(type)) {
            object value = launch[f];
            f.SetValue(null, value is IEnumerable && !(value is string) ? Activator.CreateInstance(f.FieldType) : value);
        }
    }

    /// <summary>Types the commands; gives what they printed.</summary>
    public static string Do(params string[] commands) {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands) Host.Do(command);
        return output.ToString().Substring(from);
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }
    public static string Sprite(string name) { return Find(name).GetComponent<SpriteRenderer>().sprite.name; }
    public static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
    public static bool Playing(string name) { return Find(name).audio.isPlaying; }
}
