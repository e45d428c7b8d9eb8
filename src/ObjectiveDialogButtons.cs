/*
 * Dismisses the level's objective dialog. The OK button plays the click sound on touch-down when
 * effects are on. On touch-up it hides the dialog and shows the controls, jump, pause and blast
 * buttons, without changing any shared game state.
 */
using UnityEngine;

public class ObjectiveDialogButtons : MonoBehaviour {

	public GameObject OK;
	public GameObject Controls;
	public GameObject objectiveDialog;
	public GameObject JumpButton;
	public GameObject BlastButton;
	public GameObject pauseButton;
	private GameObject btnClick;

	// Use this for initialization
	void Start () {
		if (OK != null)
		{
			OK.GetComponent<DialogButton>().TouchDown_Click_Event += OKClickListener;
			OK.GetComponent<DialogButton>().TouchUp_Click_Event += OKUpClickListener;
		}
		btnClick = GameObject.Find("btnClickSound");
	}
	

	private void OKClickListener(System.Object sender)
	{
		if(StaticVariables.iseffects)
		{
			btnClick.audio.Play();
		}
	}
	
	private void OKUpClickListener(System.Object sender)
	{
		objectiveDialog.SetActive(false);
		Controls.SetActive(true);
		JumpButton.SetActive(true);
		pauseButton.SetActive(true);
		BlastButton.SetActive(true);	
	}
}
