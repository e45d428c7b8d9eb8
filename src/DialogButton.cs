using UnityEngine;

/// <summary>
/// A tappable button. Touch down and touch up raise their events with this button's object, and
/// Tagging tells the buttons of one kind apart, such as the level buttons.
/// </summary>
public class DialogButton : MonoBehaviour {

	public event System.Action<GameObject> TouchDown_Click_Event;
	public event System.Action<GameObject> TouchUp_Click_Event;
	public int Tagging;

	void OnMouseDown () {
		if (TouchDown_Click_Event != null)
			TouchDown_Click_Event (gameObject);
	}

	void OnMouseUp () {
		if (TouchUp_Click_Event != null)
			TouchUp_Click_Event (gameObject);
	}
}
