/*
 * When the sibling baseGuizi raises OverEvent, optionally records OverLevel as passed, shows talk
 * talkID if callT is Talk, then prints a fixed message.
 */
using UnityEngine;

public class overEvent : MonoBehaviour {

    public callType callT;
    public int talkID;

    public bool CanOver;
    public int OverLevel;

    // Use this for initialization
    void Start()
    {
        transform.GetComponent<baseGuizi>().OverEvent += new baseGuizi.EventHandler(call);
    }

    void call()
    {
        if (CanOver)
        {
            GameManager.SetPassLevel(OverLevel);
        }

        // Only Talk is handled; other callType values go straight to the print.
        switch (callT)
        {
            case callType.Talk:
                {
                    GameManager.GetInstance().showTalk(talkID);
                } break;
        }
        
        print("我喜欢狗狗");
    }

}
