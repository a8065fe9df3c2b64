/*
 * Shows talk 41 once, when this object starts.
 */
using UnityEngine;

public class level0_start1 : MonoBehaviour {

	
	void Start () {
		GameManager.GetInstance().showTalk (41);
	}
	
}
