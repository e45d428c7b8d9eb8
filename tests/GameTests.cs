/*
 * Drives the gameplay scene through the Play helper, which types player commands (taps, hits,
 * touches, keys, mouse moves and waits) and returns what they printed. Each test then checks scene
 * objects, label texts, playing sounds, StaticVariables and PlayerPrefs. Every test begins from
 * launch-time static state with optional prefs. The Level helper taps through the menus and
 * dismisses the objective dialog, so later commands run with the countdown going. The tests share
 * static fields and Console output with every other test in the assembly.
 */
using UnityEngine;
using Xunit;

public class GameTests {
    /// <summary>
    /// Reaches play on level n from a fresh start. Android selects touch input, and prefs are
    /// key=value lines. Tapping ObjectiveOK is what starts the countdown and shows the controls.
    /// </summary>
    static void Level(int n, bool android = false, params string[] prefs) {
        Play.Start(android, prefs);
        Play.Do("tap Play", "tap Level" + n, "tap ObjectiveOK");
    }

    /// <summary>
    /// Looked up on every access, so it follows whichever Elephant object the scene currently
    /// holds, including after a restart or a move to the next level.
    /// </summary>
    static Transform Elephant { get { return Play.Find("Elephant").transform; } }

    [Fact]
    public void ObjectiveShowsTheGoalAndTheCountdownRunsOnlyInPlay() {
        Play.Start();
        Play.Do("tap Play", "tap Level1", "wait 2");
        // Level 1's goal is 30 points in 90 seconds, matching the timeFloat of 90 checked below.
        Assert.Equal("Score 30 in \n 01 Min, 30 Sec", Play.Text("dText"));
        Assert.Equal("1", Play.Text("lvno"));
        Assert.Null(Play.Find("Controls"));
        // Two seconds pass while the objective dialog is up, yet timeFloat is still 90, so the
        // countdown has not started.
        Assert.Equal(90f, StaticVariables.timeFloat);

        Play.Do("tap ObjectiveOK", "wait 10");
        foreach (string shown in new[] { "Controls", "JumpButton", "BlastButton", "PauseButton" }) Assert.NotNull(Play.Find(shown));
        // After ObjectiveOK and ten seconds of play on the 90-second limit, the label is expected
        // to read 01:19.
        Assert.Equal("01:19", Play.Text("Time"));
        Play.Do("tap PauseButton");
        // Pausing freezes timeFloat, so the value captured here must be unchanged five seconds
        // later.
        float paused = StaticVariables.timeFloat;
        Play.Do("wait 5");
        Assert.Equal(paused, StaticVariables.timeFloat);
    }

    [Fact]
    public void HitsScoreShowTheLabelAndRemoveWhatExplodesOrIsRunThrough() {
        Level(1);
        // A Wall hit is worth 5 points, shows a "Wall + 5" label that clears within 1.5 seconds,
        // and plays its sound and wallhit effect.
        Play.Do("hit Wall");
        Assert.Equal("5", Play.Text("Score"));
        Assert.Equal("Wall + 5", Play.Text("TextDisplay"));
        Assert.True(Play.Playing("Wall"));
        Assert.NotNull(Play.Find("wallhit(Clone)"));
        Play.Do("wait 1.5");
        Assert.Equal("", Play.Text("TextDisplay"));

        // With the game paused and effects off, a TrashCan hit adds nothing, so the score stays 5
        // and TrashCan stays silent.
        StaticVariables.iseffects = false;
        Play.Do("tap PauseButton", "hit TrashCan", "tap Resume");
        Assert.Equal(5, StaticVariables.score);
        Assert.False(Play.Playing("TrashCan"));

        // Car, Car and FuelTank take the score from 5 to 25. The Car is untagged right after being
        // hit, and it is removed along with the FuelTank within a second once a Detonator spawns.
        Play.Do("hit Car", "hit Car", "hit FuelTank");
        Assert.Equal(25, StaticVariables.score);
        Assert.Equal("Untagged", Play.Find("Car").tag);
        Assert.NotNull(Play.Find("Detonator(Clone)"));
        Play.Do("wait 1");
        Assert.Null(Play.Find("Car"));
        Assert.Null(Play.Find("FuelTank"));

        // Running into a Pedestrian spawns blood, and a JohnnyPump hit spawns steam. Together they
        // add 10 points, and the Pedestrian is gone a second later.
        Play.Do("enter Pedestrian");
        Assert.NotNull(Play.Find("particles/BloodSplat/Blood(Clone)"));
        Play.Do("hit JohnnyPump", "wait 1");
        Assert.Equal(35, StaticVariables.score);
        Assert.NotNull(Play.Find("SteamSpray(Clone)"));
        Assert.Null(Play.Find("Pedestrian"));
    }

    [Fact]
    public void WinningUnlocksTheNextLevelOnceAndItsButtonsLeadOn() {
        Level(1);
        // Reaching 30 on level 1 ends the round. Console output ends lines with
        // Environment.NewLine, so carriage returns are removed before matching a
        // newline-terminated line.
        string win = Play.Do("hit Car", "hit FuelTank", "enter Pedestrian");
        Assert.Contains("ads: interstitial GamePlay\n", win.Replace("\r", ""));
        Assert.Contains("play games: achievement_1 unlocked", win);
        Assert.NotNull(Play.Find("GameWinOBJ"));
        Assert.Null(Play.Find("Controls"));
        Assert.Null(Play.Find("PauseButton"));
        Assert.True(Play.Playing("LevelCompleteSound"));
        // The gameplay music stops only after a short wait, while the win sound is already
        // playing.
        Play.Do("wait 0.1");
        Assert.False(Play.Playing("GameplaySound"));
        // Finishing level 1 sets LevelsUnlocked to 1. Level selection then opens levels up to
        // LevelsUnlocked plus one.
        Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));

        // Next moves to level 2, which aims for 40 points in two minutes and places the elephant
        // at Spawn2's depth.
        Play.Do("tap Next");
        Assert.Equal(2, StaticVariables.currentLevel);
        Assert.Equal("Score 40 in \n 02 Mintues", Play.Text("dText"));
        Assert.Equal(Play.Find("Spawn2").transform.position.z, Elephant.position.z);

        Play.Do("tap ObjectiveOK", "hit Car", "hit FuelTank", "hit Wall", "hit JohnnyPump");
        // Level 2's win uses a different interstitial placement than level 1's.
        Assert.Contains("ads: interstitial GamePlay1", Play.Do("enter Pedestrian"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
        // WinRestart replays the same level and shows its objective again.
        Play.Do("tap WinRestart");
        Assert.Equal(2, StaticVariables.currentLevel);
        Assert.NotNull(Play.Find("ObjectiveObj"));

        // Winning level 2 again leaves LevelsUnlocked at 2, so a replay unlocks nothing more.
        // Leaving through WinMainMenu sets RateFromMainMenu to 1.
        Play.Do("tap ObjectiveOK", "hit Car", "hit FuelTank", "hit Wall", "hit JohnnyPump", "enter Pedestrian", "tap WinMainMenu");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("RateFromMainMenu"));

        // Level 20 is the last level. Presetting the score to 219 lets one Wall hit end it.
        Level(20, false, "LevelsUnlocked=19");
        StaticVariables.score = 219;
        Assert.Contains("achievement_20 unlocked", Play.Do("hit Wall", "wait 0.1"));
        // The last level offers no Next button, and LevelsUnlocked stops at 20.
        Assert.Null(Play.Find("Next"));
        Assert.NotNull(Play.Find("WinRestart"));
        Assert.Equal(20, PlayerPrefs.GetInt("LevelsUnlocked"));
    }

    [Fact]
    public void RunningOutOfTimeBeforeAnyHitEndsTheGame() {
        Level(1);
        // 91 seconds runs past the 90-second limit with no points scored.
        Play.Do("wait 91");
        Assert.NotNull(Play.Find("GameOverObject"));
        Assert.Null(Play.Find("Controls"));
        Assert.Null(Play.Find("JumpButton"));
        Assert.True(Play.Playing("LevelFailSound"));
        Assert.False(Play.Playing("GameplaySound"));

        // GameOverRestart clears isGameOver and returns to the objective dialog. GameOverMainMenu
        // also marks RateFromMainMenu.
        Play.Do("tap GameOverRestart");
        Assert.NotNull(Play.Find("ObjectiveObj"));
        Assert.False(StaticVariables.isGameOver);

        Play.Do("tap ObjectiveOK", "wait 91", "tap GameOverMainMenu");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("RateFromMainMenu"));
    }

    [Fact]
    public void PauseHidesTheControlsAndItsButtonsResumeRestartOrLeave() {
        Level(1);
        // Pausing shows the Pause interstitial and hides every control until Resume brings them
        // back and clears game_Pause.
        Assert.Contains("ads: interstitial Pause", Play.Do("tap PauseButton"));
        Assert.NotNull(Play.Find("PauseObject"));
        Assert.Null(Play.Find("Controls"));
        Assert.Null(Play.Find("BlastButton"));

        Play.Do("tap Resume");
        Assert.Null(Play.Find("PauseObject"));
        Assert.NotNull(Play.Find("Controls"));
        Assert.NotNull(Play.Find("JumpButton"));
        Assert.False(StaticVariables.game_Pause);

        // PauseRestart drops the 5 points just scored and unpauses. PauseMainMenu also leaves
        // game_Pause false.
        Play.Do("hit Wall", "tap PauseButton", "tap PauseRestart");
        Assert.Equal(0, StaticVariables.score);
        Assert.NotNull(Play.Find("ObjectiveObj"));
        Assert.False(StaticVariables.game_Pause);

        Play.Do("tap ObjectiveOK", "tap PauseButton", "tap PauseMainMenu");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.False(StaticVariables.game_Pause);
    }

    [Fact]
    public void JumpAttacksOnlyWhileMovingAndUnpaused() {
        // Android is chosen so that touch commands drive the joystick.
        Level(1, true);
        // Jumping while standing still only plays the elephant sound and does not set
        // isBullJumping.
        Play.Do("tap JumpButton");
        Assert.False(StaticVariables.isBullJumping);
        Assert.True(Play.Playing("ElephantSound"));

        // Once the elephant is moving, a jump plays ambleTuskAttack, which returns to amble within
        // a second and clears isBullJumping.
        Play.Do("touch 80 120", "wait 0.5", "tap JumpButton");
        Assert.Equal("ambleTuskAttack", Elephant.animation.playing);
        Play.Do("wait 1");
        Assert.Equal("amble", Elephant.animation.playing);
        Assert.False(StaticVariables.isBullJumping);

        Play.Do("key space");
        Assert.Equal("ambleTuskAttack", Elephant.animation.playing);
        // The space key acts like the jump button, except while paused, when it is ignored.
        Play.Do("wait 1", "tap PauseButton", "key space");
        Assert.Equal("amble", Elephant.animation.playing);

        Play.Do("lift", "tap PauseRestart", "tap ObjectiveOK", "tap JumpButton");
        Assert.False(StaticVariables.isBullJumping);
    }

    [Fact]
    public void BlastLaunchesTheSmallElephantThatExplodesFiveSecondsLater() {
        Level(1);
        // Holding the mouse right of the joystick centre for a second turns the elephant before
        // the blast.
        Play.Do("mouse 130 72", "wait 1", "mouseup");
        // The small elephant starts with the elephant's rotation and on its positive-x side.
        Play.Do("tap BlastButton");
        Transform small = Play.Find("SmallElephant").transform;
        Assert.Equal(Elephant.rotation, small.rotation);
        Assert.True(small.position.x > Elephant.position.x);
        float flown = small.position.z;

        // A second tap moves the existing small elephant further in z.
        Play.Do("tap BlastButton");
        Assert.True(small.position.z > flown);
        // Five seconds after launch the small elephant is removed, with an explosion sound and a
        // Detonator at its x. A later tap launches a new one.
        Play.Do("wait 5");
        Assert.Null(Play.Find("SmallElephant"));
        Assert.True(Play.Playing("Explosion"));
        Assert.Equal(small.position.x, Play.Find("Detonator(Clone)").transform.position.x);

        Play.Do("tap BlastButton");
        Assert.NotNull(Play.Find("SmallElephant"));
    }

    [Fact]
    public void TouchJoystickSteersBySpeedBandsAndSwapsTheCameras() {
        Level(1, true);
        float z = Elephant.position.z;
        // A touch near the top of the joystick moves about 6 units of z per second with amble. A
        // lower touch at 80 85 gives about 3 with walk.
        Play.Do("touch 80 120", "wait 1");
        Assert.InRange(Elephant.position.z - z, 5.5f, 6.5f);
        Assert.Equal("amble", Elephant.animation.playing);
        Assert.NotNull(Play.Find("MainCamera"));
        Assert.Null(Play.Find("RotateCamera"));

        z = Elephant.position.z;
        Play.Do("touch 80 85", "wait 1");
        Assert.InRange(Elephant.position.z - z, 2.5f, 3.5f);
        Assert.Equal("walk", Elephant.animation.playing);

        // A touch to the right turns the elephant until its forward x exceeds 0.5. A touch below
        // the centre then moves it backwards in z.
        Play.Do("touch 130 72", "wait 1");
        Assert.True(Elephant.TransformDirection(Vector3.forward).x > 0.5f);
        z = Elephant.position.z;
        Play.Do("touch 80 30", "wait 1");
        Assert.True(Elephant.position.z < z);

        // Lifting the finger stops movement, switches to an idle animation and swaps MainCamera
        // for RotateCamera.
        Play.Do("lift", "wait 0.1");
        Assert.False(StaticVariables.isHorseMoving);
        Assert.StartsWith("idle", Elephant.animation.playing);
        Assert.NotNull(Play.Find("RotateCamera"));
        Assert.Null(Play.Find("MainCamera"));

        // Sliding the touch off the joystick to 300 120 stops the elephant where it stands.
        Play.Do("touch 80 120", "wait 0.5", "touch 300 120");
        z = Elephant.position.z;
        Play.Do("wait 1");
        Assert.False(StaticVariables.isHorseMoving);
        Assert.Equal(z, Elephant.position.z);

        Vector3 at = Elephant.position;
        // A second finger, with touch index 1, can steer while the first rests elsewhere on the
        // screen.
        Play.Do("lift", "touch 700 100", "touch 80 120 1", "wait 1");
        Assert.True(Vector3.Distance(at, Elephant.position) > 5);
        at = Elephant.position;
        Play.Do("lift", "wait 1");
        Assert.True(Vector3.Distance(at, Elephant.position) > 5);
    }

    [Fact]
    public void MouseJoystickMovesWhileTheButtonIsHeldOnIt() {
        Level(1);
        float z = Elephant.position.z;
        // Holding the mouse on the joystick moves about 2 to 3 units per second, slower than the
        // touch speed band above. Releasing it goes to idleEat.
        Play.Do("mouse 80 120", "wait 1");
        Assert.InRange(Elephant.position.z - z, 2f, 3f);
        Play.Do("mouseup");
        Assert.Equal("idleEat", Elephant.animation.playing);
        Assert.False(StaticVariables.isHorseMoving);

        z = Elephant.position.z;
        // A mouse press away from the joystick does not move the elephant.
        Play.Do("mouse 400 300", "wait 1");
        Assert.Equal(z, Elephant.position.z);
    }

    [Fact]
    public void PauseResumeAndQuitTellTheAdSdkInTheMenuAndInTheGame() {
        // Backgrounding, foregrounding and quitting are reported to the ad SDK in both the menu
        // and the gameplay scene.
        Play.Start();
        Assert.Contains("ads: application pause True", Play.Do("background"));
        Assert.Contains("ads: application resume", Play.Do("foreground"));
        Assert.Contains("ads: application quit", Play.Do("quit"));
        Level(1);
        Assert.Contains("ads: application pause True", Play.Do("background"));
        Assert.Contains("ads: application resume", Play.Do("foreground"));
        Assert.Contains("ads: application quit", Play.Do("quit"));
    }
}
