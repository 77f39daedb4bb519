using UnityEngine;

/// <summary>
/// Touch button: raises TouchDown_Click_Event when pressed and TouchUp_Click_Event when lifted, each with
/// its own object as the sender.
/// </summary>
public class DialogButton : MonoBehaviour {

	public delegate void ClickHandler(GameObject sender);

	public event ClickHandler TouchDown_Click_Event;
	public event ClickHandler TouchUp_Click_Event;

	void OnMouseDown () {
		if (TouchDown_Click_Event != null)
			TouchDown_Click_Event (gameObject);
	}

	void OnMouseUp () {
		if (TouchUp_Click_Event != null)
			TouchUp_Click_Event (gameObject);
	}
}
