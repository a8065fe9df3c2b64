/*
 * Rotation puzzle of up to six child dials named 1 to 6, each turned in steps of jiaodu degrees
 * per click. Start finds the dials that exist, restores dial 1 from the scene panel flags and
 * snaps every dial to its angle. Each click advances one dial and animates it, then check compares
 * steps with targets a1 to a6, or in one-dial mode reports dial 1 to the panel by SendMessage.
 * CallObj, GetCanOp and onOpen come from baseGuizi.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 老宅第一关状态比较，轮转
/// </summary>
public class pic_ro_level2 : baseGuizi {

    /// <summary>
    /// Selects the check mode: 1 reports dial 1 to the panel, 2 to 6 compare that many dials with
    /// their targets, and any other value never completes.
    /// </summary>
    public int btnCount;

    private Transform btn1;
    private Transform btn2;
    private Transform btn3;
    private Transform btn4;
    private Transform btn5;
    private Transform btn6;

    /// <summary>
    /// Current step of each dial; its angle is the step times jiaodu.
    /// </summary>
    public int star1;
    public int star2;
    public int star3;
    public int star4;
    public int star5;
    public int star6;

    /// <summary>
    /// Target step of each dial, used when btnCount is 2 to 6.
    /// </summary>
    public int a1;
    public int a2;
    public int a3;
    public int a4;
    public int a5;
    public int a6;

    private bool isOver;

    /// <summary>
    /// Degrees per step; a negative value turns the dials the other way.
    /// </summary>
    public float jiaodu;

    // Use this for initialization
    void Start () {
        btn1 = transform.Find("1");
        btn2 = transform.Find("2");
        btn3 = transform.Find("3");
        btn4 = transform.Find("4");
        btn5 = transform.Find("5");
        btn6 = transform.Find("6");

        // Missing children are simply not registered here and not rotated in init.
        if (btn1)
        {
            NewEventInterface.AddOnEvent(btn1, new NewEventInterface.callBC(Click), "onClick");
        }
        if (btn2)
        {
            NewEventInterface.AddOnEvent(btn2, new NewEventInterface.callBC(Click), "onClick");
        }
        if (btn3)
        {
            NewEventInterface.AddOnEvent(btn3, new NewEventInterface.callBC(Click), "onClick");
        }
        if (btn4)
        {
            NewEventInterface.AddOnEvent(btn4, new NewEventInterface.callBC(Click), "onClick");
        }
        if (btn5)
        {
            NewEventInterface.AddOnEvent(btn5, new NewEventInterface.callBC(Click), "onClick");
        }
        if (btn6)
        {
            NewEventInterface.AddOnEvent(btn6, new NewEventInterface.callBC(Click), "onClick");
        }
        
        // CallObj is used unchecked, so baseGuizi must have set it before this Start runs.
        // isOver17 is tested second, so when both flags hold dial 1 starts at step 8.
        if (CallObj.GetComponent<scenePanel_common>().isOver16)
        {
            star1 = 0;
        }

        if (CallObj.GetComponent<scenePanel_common>().isOver17)
        {
            star1 = 8;
        }

        init();
    }

    void init()
    {
        if (btn1)
        {
            // Rotations are set directly, not tweened, so the restored state appears without
            // animation.
            btn1.transform.localRotation = Quaternion.Euler(0f, 0f, star1 * jiaodu);
        }
        if (btn2)
        {
            btn2.transform.localRotation = Quaternion.Euler(0f, 0f, star2 * jiaodu);
        }
        if (btn3)
        {
            btn3.transform.localRotation = Quaternion.Euler(0f, 0f, star3 * jiaodu);
        }
        if (btn4)
        {
            btn4.transform.localRotation = Quaternion.Euler(0f, 0f, star4 * jiaodu);
        }
        if (btn5)
        {
            btn5.transform.localRotation = Quaternion.Euler(0f, 0f, star5 * jiaodu);
        }
        if (btn6)
        {
            btn6.transform.localRotation = Quaternion.Euler(0f, 0f, star6 * jiaodu);
        }
    }
    
    public void Click(Transform tr)
    {
        // The sound plays and check runs even when tr matches no dial.
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == btn1)
        {
            star1++;
            // Wraps once the angle reaches a full turn either way: with jiaodu 30, steps run 0 to
            // 11 and the twelfth click gives 360, resetting to 0. With jiaodu 0 the step keeps
            // growing while the angle stays 0.
            if (star1 * jiaodu >= 360 || star1 * jiaodu <= -360)
            {
                star1 = 0;
            }
            // RotateMode.Fast takes the shortest path, so the wrap from 330 to 0 turns 30 degrees
            // forward instead of spinning back.
            tr.DOLocalRotate(new Vector3(0f, 0f, star1 * jiaodu), 0.2f, RotateMode.Fast);
        }
        else if (tr == btn2)
        {
            star2++;
            if (star2 * jiaodu >= 360 || star2 * jiaodu <= -360)
            {
                star2 = 0;
            }
            tr.DOLocalRotate(new Vector3(0f, 0f, star2 * jiaodu), 0.2f, RotateMode.Fast);
        }
        else if (tr == btn3)
        {
            star3++;
            if (star3 * jiaodu >= 360 || star3 * jiaodu <= -360)
            {
                star3 = 0;
            }
            tr.DOLocalRotate(new Vector3(0f, 0f, star3 * jiaodu), 0.2f, RotateMode.Fast);
        }
        else if (tr == btn4)
        {
            star4++;
            if (star4 * jiaodu >= 360 || star4 * jiaodu <= -360)
            {
                star4 = 0;
            }
            tr.DOLocalRotate(new Vector3(0f, 0f, star4 * jiaodu), 0.2f, RotateMode.Fast);
        }
        else if (tr == btn5)
        {
            star5++;
            if (star5 * jiaodu >= 360 || star5 * jiaodu <= -360)
            {
                star5 = 0;
            }
            tr.DOLocalRotate(new Vector3(0f, 0f, star5 * jiaodu), 0.2f, RotateMode.Fast);
        }
        else if (tr == btn6)
        {
            star6++;
            if (star6 * jiaodu >= 360 || star6 * jiaodu <= -360)
            {
                star6 = 0;
            }
            tr.DOLocalRotate(new Vector3(0f, 0f, star6 * jiaodu), 0.2f, RotateMode.Fast);
        }

        check();
    }

    void check()
    {
        if (btnCount == 1)
        {

            // Dial 1 at step 8 sends ChangeValueToFlase 16, plus Over17 only when isOver13 is set;
            // step 0 sends Over16; any other step sends ChangeValueToFlase 17.
            if (star1 == 8)
            {
                CallObj.SendMessage("ChangeValueToFlase", 16);
                if (CallObj.GetComponent<scenePanel_common>().isOver13)
                {
                    CallObj.SendMessage("Over17");
                }
            }
            else if (star1 == 0)
            {
                CallObj.SendMessage("Over16");
            }
            else
            {
                CallObj.SendMessage("ChangeValueToFlase", 17);
            }
        }
        else if (btnCount == 2)
        {
            // Every listed dial must match its target at the same check; for example with btnCount
            // 2, a1 3 and a2 5, success needs star1 3 and star2 5.
            if (star1 == a1 && star2 == a2)
            {
                success();
            }
        }
        else if (btnCount == 3)
        {
            if (star1 == a1 && star2 == a2 && star3 == a3)
            {
                success();
            }
        }
        else if (btnCount == 4)
        {
            if (star1 == a1 && star2 == a2 && star3 == a3 && star4 == a4)
            {
                success();
            }
        }
        else if (btnCount == 5)
        {
            if (star1 == a1 && star2 == a2 && star3 == a3 && star4 == a4 && star5 == a5)
            {
                success();
            }
        }
        else if (btnCount == 6)
        {
            if (star1 == a1 && star2 == a2 && star3 == a3 && star4 == a4 && star5 == a5 && star6 == a6)
            {
                success();
            }
        }
    }

    void success()
    {
        // Completion only takes effect when GetCanOp returns true; otherwise the match is ignored
        // and nothing records it.
        if (GetCanOp())
        {
            onOpen();
            isOver = true;
        }
    }


    // Update is called once per frame
    void Update () {
	
	}
}
