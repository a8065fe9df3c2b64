/*
 * Has only empty Start and Update methods, so attaching it does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class AvatarOpManager : MonoBehaviour {


	void Start () {
	}
	
	void Update () {
	
	}
}
