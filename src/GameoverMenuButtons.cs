/*
 * Handles the game-over dialog's two buttons, each wired to a DialogButton component in Start.
 * Pressing a button down plays the shared click sound when effects are on, and releasing it
 * performs the action. Main menu clears the score and game-over flag and loads the "MainMenu"
 * scene. Restart also clears the pause flag, swaps the pause panel for the controls and reloads
 * the current scene by index.
 */
using UnityEngine;

public class GameoverMenuButtons : MonoBehaviour {

	public GameObject MainMenuButton;
	public GameObject restart;
	public GameObject PauseObj;
	public GameObject Controls;
	private GameObject btnClick;

	// Use this for initialization
	void Start () {
		// A button left unassigned in the Inspector gets no listeners, so it does nothing.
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
		btnClick = GameObject.Find("btnClickSound");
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
		PlayerPrefs.SetInt("RateFromMainMenu",1);
		StaticVariables.score = 0;
		StaticVariables.isGameOver = false;
		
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
