/*
 * Drives the level-complete dialog's main menu, restart and next buttons: touch-down plays the
 * click sound found by name, and touch-up acts. Next and main menu both raise the saved
 * "LevelsUnlocked" count by one when the finished level is the first one past it, so progress is
 * kept whichever way the player leaves. Next also copies the target score, time limit and a
 * position from the Levels component's lInfo entry into PlayerPrefs and StaticVariables, advances
 * currentLevel and reloads the scene. Restart replays the level without touching progress.
 */
using UnityEngine;

public class GamewinMenuButtons : MonoBehaviour {

	public GameObject MainMenuButton;
	public GameObject restart;
	public GameObject PauseObj;
	public GameObject Controls;
	public GameObject Next;
	private GameObject btnClick;
	private Levels LevelsObj;

	// Use this for initialization
	void Start () {
		// Needs an object named "Levels" in the scene; without it this line throws and none of the
		// buttons below get wired.
		LevelsObj = GameObject.Find("Levels").transform.GetComponent<Levels>();

		if (MainMenuButton!= null)
		{
			MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
			MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;
		}

		if (restart != null)
		{
			restart.GetComponent<DialogButton>().TouchDown_Click_Event += restartClickListener;
			restart.GetComponent<DialogButton>().TouchUp_Click_Event += restartUpClickListener;
		}

		if (Next!= null)
		{
			Next.GetComponent<DialogButton>().TouchDown_Click_Event += NextClickListener;
			Next.GetComponent<DialogButton>().TouchUp_Click_Event += NextUpClickListener;
		}
		btnClick = GameObject.Find("btnClickSound");

		// On level 20 the next button is hidden, so no level after 20 can be reached from this
		// dialog.
		if(StaticVariables.currentLevel == 20)
		{
			Next.SetActive(false);
		}
	}

	private void NextClickListener(System.Object sender)
	{
		if(StaticVariables.iseffects)
		{
			btnClick.audio.Play();
		}
	}
	
	private void NextUpClickListener(System.Object sender)
	{
		StaticVariables.score = 0;
		StaticVariables.isGameOver = false;

		// PlayerPrefs.GetInt returns 0 when the key was never saved, so on a fresh install
		// finishing level 1 unlocks it: 1 == 0 + 1, and 1 is stored.
		int LevelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked");
	
		if(StaticVariables.currentLevel == LevelsUnlocked+1)
		{
			LevelsUnlocked = LevelsUnlocked +1;		
			PlayerPrefs.SetInt("LevelsUnlocked",LevelsUnlocked);

			// lInfo is indexed by the current level number before it is incremented: finishing
			// level 4 stores lInfo[4]'s values and then sets currentLevel to 5.
			PlayerPrefs.SetInt("targetScore",LevelsObj.lInfo[StaticVariables.currentLevel].targetScore);
			PlayerPrefs.SetInt("timeLimit",LevelsObj.lInfo[StaticVariables.currentLevel].timeLimit);

			StaticVariables.xpos = LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.x;
			StaticVariables.ypos = LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.y;
			StaticVariables.zpos = LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.z;
									
			StaticVariables.currentLevel = StaticVariables.currentLevel + 1;			
		}
		else
		{
			PlayerPrefs.SetInt("targetScore",LevelsObj.lInfo[StaticVariables.currentLevel].targetScore);
			PlayerPrefs.SetInt("timeLimit",LevelsObj.lInfo[StaticVariables.currentLevel].timeLimit);
			
			StaticVariables.xpos = LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.x;
			StaticVariables.ypos = LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.y;
			StaticVariables.zpos = LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.z;
			
			StaticVariables.currentLevel = StaticVariables.currentLevel + 1;
		}
		
		Application.LoadLevel(Application.loadedLevel);
	}

	private void MainMenuClickListener(System.Object sender)
	{		
		if(StaticVariables.iseffects)
		{
			btnClick.audio.Play();
		}
	}
	
	private void MainMenuUpClickListener(System.Object sender)
	{
		StaticVariables.score = 0;
		StaticVariables.isGameOver = false;

		int LevelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked");
		
		if(StaticVariables.currentLevel == LevelsUnlocked+1)
		{
			LevelsUnlocked = LevelsUnlocked +1;		
			PlayerPrefs.SetInt("LevelsUnlocked",LevelsUnlocked);
		}

		PlayerPrefs.SetInt("RateFromMainMenu",1);
		
		Application.LoadLevel("MainMenu");
	}
	

	private void restartClickListener(System.Object sender)
	{
		if(StaticVariables.iseffects)
		{
			btnClick.audio.Play();
		}
	}
			
	private void restartUpClickListener(System.Object sender)
	{
		StaticVariables.score = 0;
		StaticVariables.isGameOver = false;
		StaticVariables.game_Pause = false;
		
		PauseObj.SetActive(false);
		Controls.SetActive(true);
		
		
		Application.LoadLevel(Application.loadedLevel);
	}
}
