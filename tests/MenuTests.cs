/*
 * Covers the main menu and level selection scenes: ad setup and sign-in at start, the rate prompt
 * driven by prefs, the settings toggles, outside pages, the Android escape ad and the level
 * buttons. Each test launches with Play.Start, optionally with prefs and Android input, then types
 * commands. It checks printed lines, sprite names, sounds and prefs.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests {
    [Fact]
    public void StartSetsUpAdsOnceSignsInAndPlaysMusic() {
        // Start prints the ad setup, banner, interstitial and sign-in lines and starts the menu
        // music. The Sound and Effects toggles stay hidden until Setting is tapped.
        string start = Play.Start();
        Assert.Contains("ads: initialized without server settings", start);
        Assert.Contains("ads: banner MainMenu top-left", start);
        Assert.Contains("ads: interstitial MainMenu", start);
        Assert.Contains("play games: signed in", start);
        Assert.True(Play.Playing("MainMenuSound"));
        Assert.Null(Play.Find("Sound"));
        Assert.Null(Play.Find("Effects"));

        // Returning from level selection shows the BackToMenu interstitial and the banner again,
        // without printing any ad config line.
        string back = Play.Do("tap Play", "tap Back");
        Assert.Contains("ads: interstitial BackToMenu", back);
        Assert.Contains("ads: banner MainMenu", back);
        Assert.DoesNotContain("ads: config", back);
    }

    [Fact]
    public void RatePromptShowsOnEveryThirdVisitAfterAGameUntilRated() {
        // A pending RateFromMainMenu flag shows the Rate prompt and is cleared to 0 when shown.
        Play.Start(false, "RateFromMainMenu=1");
        Assert.NotNull(Play.Find("Rate"));
        Assert.Equal(0, PlayerPrefs.GetInt("RateFromMainMenu"));

        // On the next visit with the flag set, rateDialog reaches 2 and no prompt appears. Later,
        // AlreadyRated=1 suppresses it even as rateDialog goes from 3 to 4.
        PlayerPrefs.SetInt("RateFromMainMenu", 1);
        Play.Do("tap Play", "tap Back");
        Assert.Null(Play.Find("Rate"));
        Assert.Equal(2, PlayerPrefs.GetInt("rateDialog"));

        Play.Start(false, "RateFromMainMenu=1", "AlreadyRated=1", "rateDialog=3");
        Assert.Null(Play.Find("Rate"));
        Assert.Equal(4, PlayerPrefs.GetInt("rateDialog"));
    }

    [Fact]
    public void SettingShowsTheTogglesThatSwitchMusicAndClicks() {
        Play.Start();
        // Opening settings switches the Setting sprite to settingsoff and reveals the toggles.
        Play.Do("tap Setting");
        Assert.Equal("settingsoff", Play.Sprite("Setting"));

        // Each Sound tap flips both the music sprite and the menu music.
        Play.Do("tap Sound");
        Assert.Equal("musicoff", Play.Sprite("Sound"));
        Assert.False(Play.Playing("MainMenuSound"));
        Play.Do("tap Sound");
        Assert.Equal("music", Play.Sprite("Sound"));
        Assert.True(Play.Playing("MainMenuSound"));

        Play.Do("tap Effects");
        Assert.Equal("volumeoff", Play.Sprite("Effects"));
        // The click sound is paused first so that a clip still playing from the Effects tap cannot
        // keep it playing when Setting is checked.
        Play.Find("btnClickSound").audio.Pause();
        Play.Do("tap Setting");
        Assert.False(Play.Playing("btnClickSound"));
        Assert.Null(Play.Find("Sound"));
        Assert.Null(Play.Find("Effects"));
    }

    [Fact]
    public void PagesOpenAndAchievementsAskForSignInFirst() {
        Play.Start();
        // Each page button prints the address it opens. Achievements goes straight to the list
        // when signed in.
        string pages = Play.Do("tap RateUs", "tap MoreApps", "tap FB", "tap Achievements");
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.wild.elephantsimulator", pages);
        Assert.Contains("open " + AdNetworkID_Android.MORE_APPS_URL, pages);
        Assert.Contains("open https://www.facebook.com/", pages);
        Assert.Contains("play games: achievements unlocked", pages);

        // Putting the wrapper's static fields back to their launch values makes the next
        // Achievements tap sign in first instead of listing achievements.
        Play.Reset(typeof(GooglePlayCenterWrapper));
        string signIn = Play.Do("tap Achievements");
        Assert.Contains("play games: signed in", signIn);
        Assert.DoesNotContain("achievements unlocked", signIn);

        Play.Reset(typeof(GooglePlayCenterWrapper));
        Assert.Contains("play games: signed in", Play.Do("tap Signin"));
    }

    [Fact]
    public void EscapeAsksForTheExitAdOnAndroidOnlyAndPlayOpensTheLevels() {
        Play.Start();
        // Escape asks for the exit ad only when launched as Android.
        Assert.DoesNotContain("exit ad", Play.Do("key escape"));
        Play.Start(true);
        Assert.Contains("ads: exit ad MainMenu", Play.Do("key escape"));
        Play.Do("tap Play");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }
}

public class LevelSelectionTests {
    [Fact]
    public void UnlockedLevelsShowTheirSpritesUpToTheLastLevel() {
        // With LevelsUnlocked=2, levels 1 to 3 show their open sprites and level 4 shows locked.
        // With 20, level 20 opens too.
        Play.Start(false, "LevelsUnlocked=2");
        Play.Do("tap Play");
        Assert.Equal("1o", Play.Sprite("Level1"));
        Assert.Equal("3o", Play.Sprite("Level3"));
        Assert.Equal("locked", Play.Sprite("Level4"));

        Play.Start(false, "LevelsUnlocked=20");
        Play.Do("tap Play");
        Assert.Equal("20o", Play.Sprite("Level20"));
    }

    [Fact]
    public void AnUnlockedLevelOpensTheGameAndALockedOneSaysSo() {
        Play.Start(false, "LevelsUnlocked=1");
        // Tapping a locked level shows LockedDialog until LockedOK closes it.
        Play.Do("tap Play", "tap Level3");
        Assert.NotNull(Play.Find("LockedDialog"));
        Play.Do("tap LockedOK");
        Assert.Null(Play.Find("LockedDialog"));

        Vector3 spawn = Play.Find("Spawn2").transform.position;
        // An open level loads the Time Mode scene and sets currentLevel. It stores level 2's goal
        // of 40 points in 120 seconds in prefs and places the elephant at Spawn2's depth.
        Play.Do("tap Level2");
        Assert.Equal("Time Mode", Application.loadedLevelName);
        Assert.Equal(2, StaticVariables.currentLevel);
        Assert.Equal(40, PlayerPrefs.GetInt("targetScore"));
        Assert.Equal(120, PlayerPrefs.GetInt("timeLimit"));
        Assert.Equal(spawn.z, Play.Find("Elephant").transform.position.z);
    }

    [Fact]
    public void MusicFollowsTheSoundSettingAndBackOpensTheMenu() {
        Play.Start();
        Play.Do("tap Play");
        Assert.True(Play.Playing("MainMenuSound"));
        // Turning isSound off stops the menu music within 0.1 seconds.
        StaticVariables.isSound = false;
        Play.Do("wait 0.1");
        Assert.False(Play.Playing("MainMenuSound"));
        Play.Do("tap Back");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
