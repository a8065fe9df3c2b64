using UnityEngine;

public class talkContal : MonoBehaviour {
    public int talkID;

    void Start () {
        // Always shows dialogue 23; the talkID field is not used here.
        GameManager.GetInstance().showTalk(23);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
