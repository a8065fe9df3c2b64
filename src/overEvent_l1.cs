/*
 * Like overEvent, but always records level 1 as passed, and does so after the optional talk
 * instead of before it.
 */
using UnityEngine;

public class overEvent_l1 : MonoBehaviour
{
    public callType callT;
    public int talkID;

    // Use this for initialization
    void Start()
    {
        transform.GetComponent<baseGuizi>().OverEvent += new baseGuizi.EventHandler(call);
    }

    void call()
    {
        switch (callT)
        {
            case callType.Talk:
                {
                    GameManager.GetInstance().showTalk(talkID);
                } break;
        }

        GameManager.SetPassLevel(1);
        
        print("我喜欢狗狗");
    }

}
