using UnityEngine;
using GalbetixGUI;

public class level3__guizi4_over : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Closes the current panel first, then fakes a click on the grandparent's return button so
		// its own Click handler runs.
		gameSceneManager.instance.lastPanel(false);
		transform.parent.parent.SendMessage("Click",transform.parent.parent.Find("return"));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
