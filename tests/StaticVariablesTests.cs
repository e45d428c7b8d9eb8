/*
 * Checks that resetValues restores per-round state to time 60, score 0, health 100 and every
 * movement and pause flag off. It sets isGameOver to true and leaves gameMode, currentLevel and
 * the sound, effects and setting switches unchanged. The assembly attribute runs tests one at a
 * time because they share static fields and Console output.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StaticVariablesTests {
    [Fact]
    public void ResetValuesPutsBackTheRoundAndKeepsTheSettings() {
        Play.Reset(typeof(StaticVariables));
        StaticVariables.timeFloat = 3f;
        StaticVariables.score = 70;
        StaticVariables.mHealth = 10;
        StaticVariables.game_Pause = true;
        StaticVariables.isBullJumping = true;
        StaticVariables.isHorseMoving = true;
        StaticVariables.isGameOver = true;
        StaticVariables.gameMode = 1;
        StaticVariables.currentLevel = 7;
        StaticVariables.isSound = false;
        StaticVariables.iseffects = false;
        StaticVariables.issetting = false;

        StaticVariables.resetValues();

        Assert.Equal(60f, StaticVariables.timeFloat);
        Assert.Equal(0, StaticVariables.score);
        Assert.Equal(100, StaticVariables.mHealth);
        Assert.False(StaticVariables.game_Pause || StaticVariables.isBullJumping || StaticVariables.isHorseMoving);
        Assert.True(StaticVariables.isGameOver);
        Assert.Equal(1, StaticVariables.gameMode);
        Assert.Equal(7, StaticVariables.currentLevel);
        Assert.False(StaticVariables.isSound || StaticVariables.iseffects || StaticVariables.issetting);
    }
}
