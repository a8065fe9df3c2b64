using UnityEngine;

public class talkContal : MonoBehaviour {
    public int talkID;

    void Start () {
        GameManager.GetInstance().showTalk(talkID);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
