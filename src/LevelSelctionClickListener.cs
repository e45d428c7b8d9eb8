/*
 * Drives the level-selection screen. Start hides the locked dialog and wires touch-down and
 * touch-up handlers on the OK button, the back button and every child of the "Levels" object. It
 * then shows unlocked art for the saved unlocked count and starts the menu music if sound is on.
 * Touch-down handlers only play the click sound when effects are enabled, while touch-up handlers
 * do the actual work. Update keeps the music in step with the shared sound flag.
 */
using UnityEngine;

public class LevelSelctionClickListener : MonoBehaviour {

	public GameObject lockeddialog;

	public GameObject OK;

	public GameObject back;
	

	Levels LevelsObj;
	GameObject[] levelbutton;

	GameObject mainmenusound;
	
	GameObject btnClick;

	// Use this for initialization
	void Start () {

		lockeddialog.SetActive (false);

		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run the sprite loop below
		// does nothing and only the button tagged 0 counts as unlocked.
		int level=PlayerPrefs.GetInt ("LevelsUnlocked");
		LevelsObj=transform.GetComponent<Levels>();



		OK.GetComponent<DialogButton>().TouchDown_Click_Event+=okClickEvent;
		OK.GetComponent<DialogButton>().TouchUp_Click_Event+=okUpClickEvent;
		
		back.GetComponent<DialogButton>().TouchDown_Click_Event+=backClickEvent;
		back.GetComponent<DialogButton>().TouchUp_Click_Event+=backUpClickEvent;

		GameObject lev=GameObject.Find("Levels");
	

		for (int i=0;i<lev.transform.childCount;i++){
			lev.transform.GetChild(i).GetComponent<DialogButton>().TouchDown_Click_Event+=levelClickEvent;
			lev.transform.GetChild(i).GetComponent<DialogButton>().TouchUp_Click_Event+=levelUpClickEvent;
				}
	// Children 1 to LevelsUnlocked get their unlocked sprite, named one above the index. With
	// LevelsUnlocked 2, children 1 and 2 load "2o" and "3o". Once all levels are won, the loop
	// stops at the last child.
	for(	int i=1;i<=level && i<lev.transform.childCount;i++)
		{
			string lv = (i+1)+"o";
			lev.transform.GetChild(i).GetComponent<SpriteRenderer> ().sprite = Resources.Load (lv, typeof(Sprite)) as Sprite;
		}

		mainmenusound = GameObject.Find("MainMenuSound");

		btnClick = GameObject.Find("btnClickSound");

		if (StaticVariables.isSound) {
			GameObject.Find ("MainMenuSound").audio.Play ();
				}
	
	}
	void levelClickEvent( GameObject Sender) {
		if (StaticVariables.iseffects) {
			btnClick.audio.Play();
		   }
	}

	void levelUpClickEvent( GameObject Sender) {

		int level=PlayerPrefs.GetInt ("LevelsUnlocked");
		// The tag is compared straight to the unlocked count and also indexes lInfo, while the
		// level number stored is one higher: with LevelsUnlocked 2, tags 0, 1 and 2 open, and tag
		// 2 sets currentLevel 3.
		int clickedLevel=Sender.GetComponent<DialogButton>().Tagging;

		if (clickedLevel <= level) {
			StaticVariables.currentLevel = (clickedLevel + 1);

			PlayerPrefs.SetInt ("targetScore", LevelsObj.lInfo [clickedLevel].targetScore);

			PlayerPrefs.SetInt ("timeLimit", LevelsObj.lInfo [clickedLevel].timeLimit);

			// The spawn point is copied as three static floats because static fields keep their
			// values across the scene load below.
			StaticVariables.xpos = LevelsObj.lInfo [clickedLevel].randomPoistion.transform.position.x;

			StaticVariables.ypos = LevelsObj.lInfo [clickedLevel].randomPoistion.transform.position.y;

			StaticVariables.zpos = LevelsObj.lInfo [clickedLevel].randomPoistion.transform.position.z;

			Application.LoadLevel ("Time Mode");

				} else {

			// The dialog stays up until the OK touch-up handler hides it again.
			lockeddialog.SetActive (true);
				}
	}



	void okClickEvent( GameObject Sender) {
		if (StaticVariables.iseffects) {
						btnClick.audio.Play ();
				}
	}
	
	void okUpClickEvent( GameObject Sender) {
		lockeddialog.SetActive (false);
	}



	void backClickEvent( GameObject Sender) {
		if (StaticVariables.iseffects) {
			btnClick.audio.Play();
		   }
	}
	
	void backUpClickEvent( GameObject Sender) {

		Application.LoadLevel("MainMenu");

	}


	// Update is called once per frame
	void Update () {

		// Checked every frame so a sound toggle made elsewhere takes effect here; the isPlaying
		// test stops Play from being called again on a clip that is already running.
		if (! StaticVariables.isSound) {
			mainmenusound.audio.Pause();
				} else if (StaticVariables.isSound && !mainmenusound.audio.isPlaying) {
			mainmenusound.audio.Play();
					}
	}
}
