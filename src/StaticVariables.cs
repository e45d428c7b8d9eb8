/// <summary>
/// Holds game state in static fields that any caller can read or write without an instance: health,
/// scores, a timer, pause and hurdle flags, settings toggles and a position triple. resetValues
/// sets the per-round fields back to their declared starting values.
/// </summary>
public class StaticVariables {
    public static bool soundsEnabled = true;
    public static bool isHorseMoving;
    public static int mHealth = 100;
    public static int mScore;
    public static int score_increment = 5;
    public static int gameMode = 2;
    public static bool isHorseDead;

    public static bool game_Pause = false;
    public static bool isBullJumping = false;
    public static float timeFloat = 60f;
    public static bool isJumpButtonPressed = false;
    public static bool isJumpButton = false;
    public static int hurdlecrossed = 0;
    public static bool hurdleTouched = false;

    public static int score = 0;
    public static bool isGameOver;
    public static int currentLevel;
    public static bool iseffects = true;
    public static bool isSound = true;
    public static bool issetting = true;

    public static float xpos;
    public static float ypos;
    public static float zpos;

    /// <summary>
    /// Clears only isGameOver, which resetValues leaves untouched.
    /// </summary>
    void Start()
    {
        isGameOver = false;
    }
    /// <summary>
    /// Leaves gameMode, currentLevel, isGameOver, both jump button flags, the settings toggles and
    /// the position fields unchanged, so these keep their values across resets.
    /// </summary>
    public static void resetValues() {

        timeFloat = 60f;
        score = 0;
        hurdlecrossed = 0;
        isHorseMoving = false;
        soundsEnabled = true;
        mScore = 0;
        mHealth = 100;
        isHorseDead = false;
        score_increment = 5;
        game_Pause = false;
        isBullJumping = false;
        hurdleTouched =false;
    }
   
}
