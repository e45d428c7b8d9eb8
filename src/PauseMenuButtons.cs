/*
 * Handles the pause panel's main menu, restart and resume buttons; each plays the click sound on
 * touch-down when effects are on and acts on touch-up. Main menu and restart clear the score and
 * the pause flag, then load the "MainMenu" scene or reload the current one.
 */
using UnityEngine;

public class PauseMenuButtons : MonoBehaviour {

	public GameObject MainMenuButton;
	public GameObject restart;
	public GameObject PauseObj;
	public GameObject Controls;
	public GameObject resume;
	public GameObject jumpBtn;
	public GameObject blastBtn;
	private GameObject btnClick;
	
	// Use this for initialization
	void Start () {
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
		
		if (resume!= null)
		{
			resume.GetComponent<DialogButton>().TouchDown_Click_Event += resumeClickListener;
			resume.GetComponent<DialogButton>().TouchUp_Click_Event += resumeUpClickListener;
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
		StaticVariables.score = 0;
		StaticVariables.game_Pause = false;
		
		Application.LoadLevel("MainMenu");
	}
	
	
	private void restartClickListener(System.Object sender)
	{
		if(StaticVariables.iseffects)
		{
			btnClick.audio.Play();
		}
	}
	
	/// <summary>
	/// The panels are toggled before the reload, and the reload itself happens at the end of this
	/// handler.
	/// </summary>
	private void restartUpClickListener(System.Object sender)
	{
		StaticVariables.score = 0;
		StaticVariables.game_Pause = false;
		
		PauseObj.SetActive(false);
		Controls.SetActive(true);
		
		
		Application.LoadLevel(Application.loadedLevel);
	}

	private void resumeClickListener(System.Object sender)
	{
		if(StaticVariables.iseffects)
		{
			btnClick.audio.Play();
		}
	}
	
	/// <summary>
	/// Resume is the only action here that stays in the scene: it clears the pause flag, which
	/// PlayerJoyStick's Update checks before reading input, restores the jump and blast buttons and
	/// the controls, and hides the panel.
	/// </summary>
	private void resumeUpClickListener(System.Object sender)
	{
		StaticVariables.game_Pause = false;
		
		jumpBtn.SetActive(true);
		blastBtn.SetActive(true);
		
		PauseObj.SetActive(false);
		Controls.SetActive(true);
	}
}
