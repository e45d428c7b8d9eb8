/*
 * Runs one level of play, with most state shared through StaticVariables so other scripts can read
 * the flags set here. Start reads the target score and time limit from PlayerPrefs, shows them,
 * places the player, hides the result panels and controls, and wires the jump, pause and blast
 * buttons' touch events to the listener methods. Update pins the player's height and keeps the
 * music in line with the sound setting. In game mode 2, once the objective panel is gone, it
 * counts the timer down and ends the level as won (score reached with time left) or lost (timer at
 * zero). Jump and blast presses start coroutines that later restore the looping animation or
 * detonate the small elephant.
 */
using System;
using System.Collections;
using UnityEngine;

public class ClickListeners : MonoBehaviour {

    /// <summary>
    /// Cleared the first time a win or a loss requests an interstitial, so each instance of this
    /// component requests at most one end-of-level ad.
    /// </summary>
    public bool AdShown = true;
	
    /// <summary>
    /// Static, so it keeps its value across level loads; each end-of-level ad flips it, and
    /// consecutive ads alternate between the "GamePlay" and "GamePlay1" requests.
    /// </summary>
    public static bool Gameplay = true;	


    public Transform player;
    private GameObject btnClick;
    private GameObject GameplaySound;
    private GameObject LevelCompleteSound;
    private GameObject LevelFailSound;
    /// <summary>
    /// True while no small elephant is out. BlastButtonClickListener clears it and startExplosion
    /// sets it again, so only one blast runs at a time.
    /// </summary>
    public bool isBlastReady;
    public bool isSmallElephantMoving;
    public float smallelephantspeed;
    public GameObject smallElephant;                  
    public GameObject JumpButton;
    public GameObject pauseButton;        
    public GameObject PauseObject;
    public GameObject GameOverObject;
    public GameObject GameWinOBJ;
    public GameObject Controls;
    public GameObject BlastButton;
    public GameObject ObjectiveObj;
    public GameObject MainCamera;
    public bool isHorseAnimatingJumporRearUp;
    public bool isStandAnimRunning;    
    /// <summary>
    /// Overwritten in Start from PlayerPrefs, so values set in the Inspector do not survive into
    /// play.
    /// </summary>
    public int targetScore;
    /// <summary>
    /// A count of seconds, as the clock helpers below treat it, e.g. 90 shows as 01:30.
    /// </summary>
    public float timeLimit;
    private Vector3 mainCameraActualPosition;

    void Awake() {                               
    }

    void Start() {
        // Shared values are reset before this level's values are written over them, so a previous
        // level's flags do not leak in.
        StaticVariables.resetValues();
        StaticVariables.isGameOver = false;
        targetScore = PlayerPrefs.GetInt("targetScore");
        timeLimit = PlayerPrefs.GetInt("timeLimit");
        // For example, targetScore 500 and timeLimit 90 give "Score 500 in", a line break, then
        // "01 Min, 30 Sec".
        GameObject.Find("dText").GetComponent<TextMesh>().text =
            "Score " + targetScore + " in \n "
            + ToMinutesSeconds(timeLimit);
        GameObject.Find("lvno").GetComponent<TextMesh>().text = StaticVariables.currentLevel + "";

        // timeFloat is the live countdown that Update decrements and displays.
        StaticVariables.timeFloat = timeLimit;

        transform.position = new Vector3(StaticVariables.xpos, StaticVariables.ypos, StaticVariables.zpos);
        isBlastReady = true;
        isSmallElephantMoving = false;
        smallelephantspeed = 3f;
        MainCamera.SetActive(true);
        smallElephant.SetActive(false);
        GameOverObject.SetActive(false);
        GameWinOBJ.SetActive(false);
      
      
        // Start runs once per component, so each handler is subscribed once.
        JumpButton.GetComponent<DialogButton>().TouchDown_Click_Event += JumButtonClickListener;
        JumpButton.GetComponent<DialogButton>().TouchUp_Click_Event += JumButtonUpClickListener;        
        pauseButton.GetComponent<DialogButton>().TouchDown_Click_Event += pauseButtonClickListener;
        pauseButton.GetComponent<DialogButton>().TouchUp_Click_Event += pauseButtonUpClickListener;
        BlastButton.GetComponent<DialogButton>().TouchDown_Click_Event += BlastButtonClickListener;
        BlastButton.GetComponent<DialogButton>().TouchDown_Click_Event += BlastButtonUpClickListener;

        btnClick = GameObject.Find("btnClickSound");
        GameplaySound = GameObject.Find("GameplaySound");

        // Music starts only if sound is on; after that, Update keeps it in step with the setting.
        if (StaticVariables.isSound) {
            GameplaySound.audio.Play();
        }

        LevelCompleteSound = GameObject.Find("LevelCompleteSound");
        LevelFailSound = GameObject.Find("LevelFailSound");
        // All input buttons start hidden while the objective panel shows, and Update's timer logic
        // waits until ObjectiveObj is inactive.
        Controls.SetActive(false);
        JumpButton.SetActive(false);
        pauseButton.SetActive(false);
        BlastButton.SetActive(false);
        ObjectiveObj.SetActive(true);
        // GameObject.Find only sees active objects, so SideCamera and the other named objects must
        // be active when they are looked up.
        GameObject.Find("SideCamera").SetActive(false);
    }

    /// <summary>
    /// Plays the tusk attack once, using the walking variant while the horse moves, and schedules
    /// stopjump to return to a looping clip.
    /// </summary>
    public void JumpAnimStart() {

        animation.Stop();

        if (StaticVariables.isHorseMoving) {

            animation.Blend("ambleTuskAttack");
            animation["ambleTuskAttack"].wrapMode = WrapMode.Once;
        }
        else if (!StaticVariables.isHorseMoving) {
            animation.Blend("tuskAttackL");
            animation["tuskAttackL"].wrapMode = WrapMode.Once;
        }
        // The wait in stopjump uses the length of tuskAttackL for both variants.
        StartCoroutine(stopjump());

        
    }

    /// <summary>
    /// Clears the jump flags so JumButtonClickListener accepts the next jump, then resumes the
    /// looping amble or idle clip, depending on isHorseMoving.
    /// </summary>
    public void JumpAnimStop() {

        animation.Stop();

        isHorseAnimatingJumporRearUp = false;
        StaticVariables.isBullJumping = false;
        StaticVariables.isJumpButtonPressed = false;

        if (StaticVariables.isHorseMoving) {
            animation.Play("amble");
            animation.wrapMode = WrapMode.Loop;

        }
        else {

            animation.Play("idleLookAround");
            animation.wrapMode = WrapMode.Loop;
        }        
    }

    /// <summary>
    /// Waits 2 + 3 = 5 seconds while Update drives the small elephant forward. It then detonates at
    /// the elephant's current position through the detonator on CameraViewPoint, hides it and
    /// re-arms the blast.
    /// </summary>
    private IEnumerator startExplosion() {
        yield return new WaitForSeconds(2.0f);
        yield return new WaitForSeconds(3.0f);
        GameObject.Find("CameraViewPoint").GetComponent<MyDetonator>().explosionposition = smallElephant.transform.position;
        GameObject.Find("CameraViewPoint").GetComponent<MyDetonator>().makeExplosion();
        if (StaticVariables.iseffects)
            GameObject.Find("Explosion").audio.Play();

        smallElephant.SetActive(false);

        isSmallElephantMoving = false;
        isBlastReady = true;

        smallelephantspeed = 3f;

    }

    /// <summary>
    /// Presses during a running blast are ignored. The elephant starts under the player's x and z
    /// with the player's rotation, so Update's forward Translate moves it along the player's
    /// heading.
    /// </summary>
    public void BlastButtonClickListener(GameObject Sender) {
        if (isBlastReady) {
            isBlastReady = false;
            isSmallElephantMoving = true;
            smallElephant.SetActive(true);
            smallElephant.transform.rotation = transform.rotation;
            smallElephant.transform.position = new Vector3(transform.position.x, -12.9f, transform.position.z);
            StartCoroutine(startExplosion());

        }
    }
    public void BlastButtonUpClickListener(GameObject Sender) {
    }

    /// <summary>
    /// A jump starts only when none is running, the horse is moving and the game is not paused, but
    /// isJumpButton is set on every press.
    /// </summary>
    public void JumButtonClickListener(GameObject Sender) {
        if (!StaticVariables.isBullJumping && StaticVariables.isHorseMoving && !StaticVariables.game_Pause) {
            isHorseAnimatingJumporRearUp = true;
            StaticVariables.isBullJumping = true;
            StartCoroutine(stopjump());
            JumpAnimStart();
            StaticVariables.isJumpButtonPressed = true;
        }
        StaticVariables.isJumpButton = true;
    }

    /// <summary>
    /// Plays ElephantSound on every release, whether or not a jump started.
    /// </summary>
    public void JumButtonUpClickListener(GameObject Sender) {
        GameObject.Find("ElephantSound").audio.Play();
        StaticVariables.isJumpButton = false;
    }

    private IEnumerator stopjump() {
        yield return new WaitForSeconds(animation["tuskAttackL"].length);
        JumpAnimStop();

    }

    /// <summary>
    /// Pressing only plays the click sound; the pause itself happens on release.
    /// </summary>
    public void pauseButtonClickListener(GameObject Sender) {
        if (StaticVariables.iseffects)
            btnClick.audio.Play();
    }

    /// <summary>
    /// Sets the shared game_Pause flag, which freezes the timer and the blast movement in Update
    /// and blocks jumps. It also hides input and requests the "Pause" interstitial. A second
    /// release while paused does nothing.
    /// </summary>
    public void pauseButtonUpClickListener(GameObject Sender) {
        if (!StaticVariables.game_Pause) {

            PauseObject.SetActive(true);
            StaticVariables.game_Pause = true;
            JumpButton.SetActive(false);
            BlastButton.SetActive(false);
            Controls.SetActive(false);
            GssAdSdk.MelrovikAds.getInterestitial("Pause");
        }
    }

    // Update is called once per frame
    void Update() {
        // The player's height is forced to one fixed value every frame, whatever moved it.
        if (transform.position.y != -101.1686f) {
            transform.position = new Vector3(transform.position.x, -101.1686f, transform.position.z);
        }

        // Music follows isSound every frame, so toggling sound back on restarts it, until the
        // level is won or lost.
        if (StaticVariables.isSound && !StaticVariables.isGameOver) {
            if (!GameplaySound.audio.isPlaying) {
                GameplaySound.audio.Play();
            }
        }
        if (!StaticVariables.isSound) {
            GameplaySound.audio.Pause();
        }

        // The win and loss rules apply only in game mode 2, and only after the objective panel has
        // been hidden.
        if (StaticVariables.gameMode == 2 && !ObjectiveObj.activeInHierarchy) {

            if (!StaticVariables.game_Pause && !StaticVariables.isGameOver) {
                // At exactly timeFloat 0 with the score met, this win check runs first and sets
                // isGameOver, so the loss check below is skipped for that frame. The win panel
                // check keeps it from firing twice.
                if (StaticVariables.score >= targetScore && StaticVariables.timeFloat >= 0 && !GameWinOBJ.activeInHierarchy) {

                    if (StaticVariables.isSound) {

                        GameplaySound.audio.Pause();
                        LevelCompleteSound.audio.Play();
                    }

                    if (GameObject.Find("TextDisplay") != null) {
                        GameObject.Find("TextDisplay").SetActive(false);
                    }
                    StaticVariables.isGameOver = true;
                    GameWinOBJ.SetActive(true);
                    animation.Stop();
                    Controls.SetActive(false);
                    JumpButton.SetActive(false);
                    BlastButton.SetActive(false);
                    pauseButton.SetActive(false);

					
					if (AdShown)
                    {
                        AdShown = false;

						if (Gameplay == true) {
							Gameplay = !Gameplay;
														 GssAdSdk.MelrovikAds.getInterestitial("GamePlay");
						} else {
							Gameplay = !Gameplay;
							 GssAdSdk.MelrovikAds.getInterestitial("GamePlay1");
						}


                    }


                    // Levels 1 to 20 each map to one achievement; any other level number unlocks
                    // none.
                    if (StaticVariables.currentLevel == 1) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_1);
                    }
                    else if (StaticVariables.currentLevel == 2) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_2);
                    }
                    else if (StaticVariables.currentLevel == 3) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_3);
                    }
                    else if (StaticVariables.currentLevel == 4) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_4);
                    }
                    else if (StaticVariables.currentLevel == 5) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_5);
                    }
                    else if (StaticVariables.currentLevel == 6) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_6);
                    }
                    else if (StaticVariables.currentLevel == 7) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_7);
                    }
                    else if (StaticVariables.currentLevel == 8) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_8);
                    }
                    else if (StaticVariables.currentLevel == 9) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_9);
                    }
                    else if (StaticVariables.currentLevel == 10) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_10);
                    }
                    else if (StaticVariables.currentLevel == 11) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_11);
                    }
                    else if (StaticVariables.currentLevel == 12) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_12);
                    }
                    else if (StaticVariables.currentLevel == 13) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_13);
                    }
                    else if (StaticVariables.currentLevel == 14) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_14);
                    }
                    else if (StaticVariables.currentLevel == 15) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_15);
                    }
                    else if (StaticVariables.currentLevel == 16) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_16);
                    }
                    else if (StaticVariables.currentLevel == 17) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_17);
                    }
                    else if (StaticVariables.currentLevel == 18) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_18);
                    }
                    else if (StaticVariables.currentLevel == 19) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_19);
                    }
                    else if (StaticVariables.currentLevel == 20) {
                        UnlockAchievement(GooglePlayCenterWrapper.achievement_20);
                    }



                    // The count rises only when the won level is exactly one past it. For example,
                    // with 3 stored, winning level 4 stores 4, while replaying level 2 leaves 3. A
                    // missing key reads as 0, so winning level 1 stores 1.
                    int levelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked");
                    if (StaticVariables.currentLevel == levelsUnlocked + 1) {
                        levelsUnlocked++;
                        PlayerPrefs.SetInt("LevelsUnlocked", levelsUnlocked);
                    }

                }

                // The last frame can take the timer just below zero, e.g. 0.01 - 0.016 = -0.006,
                // which then triggers the loss check.
                if (StaticVariables.timeFloat > 0) {
                    StaticVariables.timeFloat -= Time.deltaTime;
                }

                // At -0.006 the display still reads "00:00", because both parts truncate to 0.
                GameObject.Find("Time").GetComponent<TextMesh>().text = ToClockTime(StaticVariables.timeFloat);
            }

            // This check sits outside the pause guard, but the timer only falls while unpaused, so
            // pausing cannot cause a loss by itself.
            if (StaticVariables.timeFloat <= 0 && !StaticVariables.isGameOver) {
                StaticVariables.isGameOver = true;
				

                if (AdShown)
                {
                    AdShown = false;


					if (Gameplay == true) {
						Gameplay = !Gameplay;
																GssAdSdk.MelrovikAds.getInterestitial("GamePlay");
					} else {
						Gameplay = !Gameplay;
						GssAdSdk.MelrovikAds.getInterestitial("GamePlay1");
					}
                }
				
				
                Controls.SetActive(false);
                JumpButton.SetActive(false);
                BlastButton.SetActive(false);
                pauseButton.SetActive(false);

                if (StaticVariables.isSound) {

                    GameplaySound.audio.Pause();
                    LevelFailSound.audio.Play();
                }

                if (GameObject.Find("TextDisplay") != null) {
                    GameObject.Find("TextDisplay").SetActive(false);
                }

                animation.Stop();
                GameOverObject.SetActive(true);
            }            
        }

        // The elephant moves a fixed 5 local units per frame, not scaled by deltaTime, and stops
        // while paused.
        if (isSmallElephantMoving && !StaticVariables.game_Pause) {

            smallelephantspeed -= Time.deltaTime;
            smallElephant.transform.Translate(Vector3.forward * 5);
        }

        if (StaticVariables.game_Pause && StaticVariables.isGameOver) {
            animation.Stop();
        }

        if (StaticVariables.isHorseDead) {
            GameObject.Find("gameplay").audio.Pause();
        }

        // The space key mirrors a jump button press. Releasing it clears isBullJumping directly
        // rather than through JumpAnimStop.
        if (Input.GetKeyDown("space")) {
            JumButtonClickListener(JumpButton);
        }

        if (Input.GetKeyUp("space")) {
            StaticVariables.isBullJumping = false;
        }
    }

    /// <summary>
    /// For example, 125.7 seconds gives secs 5.7 and min 2, so "02:05"; the fraction of a second is
    /// truncated.
    /// </summary>
    private string ToClockTime(float seconds) {
        var secs = seconds % 60;
        var min = (int)seconds / 60;
        return ToDualDigit(min) + ":" + ToDualDigit((int)secs);
    }
    /// <summary>
    /// For example, 90 gives "01 Min, 30 Sec", while a whole number of minutes such as 120 takes
    /// the minutes-only branch.
    /// </summary>
    private string ToMinutesSeconds(float seconds)
    {
        var secs = seconds % 60;
        var min = (int)seconds / 60;

        if (!ToDualDigit((int)secs).Equals("00"))
        {
            return ToDualDigit(min) + " Min, " + ToDualDigit((int)secs) + " Sec";
        }
        else
        {
            return ToDualDigit(min) + " Mintues";
        }
    }
    /// <summary>
    /// Pads single digits, so 7 becomes "07" and 42 stays "42".
    /// </summary>
    private string ToDualDigit(int value) {
        if (value < 10)
            return "0" + value;
        return string.Empty + value;
    }

    /// <summary>
    /// When the player is not signed in, the call only starts sign-in, and this achievement is not
    /// unlocked on this call.
    /// </summary>
    public void UnlockAchievement(string achievement) {

        // we need to sign in first.
        if (GooglePlayCenterWrapper.isSignedIn()) {
            GooglePlayCenterWrapper.unlockAchievement(achievement);
        }
        else {
            GooglePlayCenterWrapper.beginSignIn();
        }
    }



    void OnApplicationQuit()
    {
        Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
        GssAdSdk.MelrovikAds.onApplicationQuit();
    }

    /// <summary>
    /// Private, and called from OnApplicationPause when the app returns.
    /// </summary>
    void onApplicationResume()
    {
        GssAdSdk.MelrovikAds.onApplicationResume();
    }
    // The engine sends this with false when the app comes back.
    void OnApplicationPause(bool isPaued)
    {
        GssAdSdk.MelrovikAds.onApplicationPause(isPaued);
        if (!isPaued)
            onApplicationResume();
    }
}
