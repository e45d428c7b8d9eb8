// Stand-in for the Play Games sign-in and achievements service, which can't be reached here: the
// members that src/ calls, each printing one line that says what it did.
using System.Collections.Generic;
using UnityEngine;

public static class GooglePlayCenterWrapper {
    public const string achievement_1 = "achievement_1", achievement_2 = "achievement_2", achievement_3 = "achievement_3",
        achievement_4 = "achievement_4", achievement_5 = "achievement_5", achievement_6 = "achievement_6",
        achievement_7 = "achievement_7", achievement_8 = "achievement_8", achievement_9 = "achievement_9",
        achievement_10 = "achievement_10", achievement_11 = "achievement_11", achievement_12 = "achievement_12",
        achievement_13 = "achievement_13", achievement_14 = "achievement_14", achievement_15 = "achievement_15",
        achievement_16 = "achievement_16", achievement_17 = "achievement_17", achievement_18 = "achievement_18",
        achievement_19 = "achievement_19", achievement_20 = "achievement_20";

    static bool signedIn;
    static List<string> unlocked = new List<string>();

    public static bool isSignedIn() { return signedIn; }

    public static void beginSignIn() {
        signedIn = true;
        Debug.Log("play games: signed in");
    }

    public static void unlockAchievement(string achievement) {
        if (!unlocked.Contains(achievement)) unlocked.Add(achievement);
        Debug.Log("play games: " + achievement + " unlocked");
    }

    public static void showAcievements() {
        Debug.Log("play games: achievements unlocked: " + (unlocked.Count == 0 ? "none" : string.Join(", ", unlocked)));
    }
}
