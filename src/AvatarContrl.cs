/*
 * Runs one character's avatar on screen. Start finds the child UI objects by path, sends clicks
 * from the avatar, the biaobai button and the two choice buttons into Click, and sets state from
 * the HGD value GameManager returns for avatarType. A click on the avatar either gives it the
 * selected scene item or shows a random homeTalk line chosen by state. The biaobai button opens a
 * three-step choice panel: ans judges each answer against the cached step, and talkOver then moves
 * the GameManager step forward or takes away 50 HGD.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Set only by updataState: HGD of 30 or less gives Noeeling, 31 to 99 gives BeginToInterested, and
/// 100 or more gives HaveFeelingLove, or Love once the GameManager step is 4.
/// </summary>
public enum avatarState
{
    Noeeling,
    BeginToInterested,
    HaveFeelingLove,
    Love,
}


public class AvatarContrl : MonoBehaviour
{
    /// <summary>
    /// Picks the character; the branches here handle only 1 and 2. It also builds the PlayerPrefs
    /// key canBB plus the type.
    /// </summary>
    public int avatarType;

    private Text HGDText;
    private Text TalkText;

    private Transform talkRoot;
    private Transform gaobai_btn;

    /// <summary>
    /// Filled by showBBPanel when the panel opens. ans reads this cached value, so an answer is
    /// judged against the question last shown, not a newer stored step.
    /// </summary>
    private int step;

    public avatarState state;

    #region 表白界面变量

    private Transform choseRoot;
    private Transform chose1;

    private Transform btn1;
    private Transform btn2;

    private Text Title;
    private Text btn1Text;
    private Text btn2Text;
    private Text biaobaiTetx;
    #endregion

    /// <summary>
    /// Every Find assumes the children talk/info, hgd/Text, chose/1/biaoti, chose/1/1, chose/1/2
    /// and biaobai/Text exist; if one is missing, Start throws before any handler is registered.
    /// </summary>
    void Start()
    {
        gaobai_btn = transform.Find("biaobai");

        talkRoot = transform.Find("talk");
        choseRoot = transform.Find("chose");
        chose1 = choseRoot.Find("1");
            
        TalkText = transform.Find("talk/info").GetComponent<Text>();
        HGDText = transform.Find("hgd/Text").GetComponent<Text>();
        Title = chose1.Find("biaoti").GetComponent<Text>();

        btn1 = chose1.Find("1");
        btn2 = chose1.Find("2");
        btn1Text = btn1.Find("Text").GetComponent<Text>();
        btn2Text = btn2.Find("Text").GetComponent<Text>();
        biaobaiTetx = gaobai_btn.Find("Text").GetComponent<Text>();

        // All four sources share one handler, and Click tells them apart by the Transform it
        // receives.
        NewEventInterface.AddOnEvent(transform, Click, "onClick");
        NewEventInterface.AddOnEvent(gaobai_btn, Click, "onClick");
        NewEventInterface.AddOnEvent(btn1, Click, "onClick");
        NewEventInterface.AddOnEvent(btn2, Click, "onClick");

        // Depends on otherInfo having filled its table already; if it has not, getInfo returns an
        // empty string and the label stays blank.
        biaobaiTetx.text = otherInfo.getInfo(29);

        updataState();
        updataHGD();
    }


    /// <summary>
    /// Worked examples: HGD 30 gives Noeeling, 31 gives BeginToInterested, and 100 with step 2
    /// gives HaveFeelingLove. HaveFeelingLove is the only state that shows the biaobai button.
    /// </summary>
    private void updataState()
    {
        int hgd = GameManager.GetHGD(avatarType);
        if (hgd <= 30)
        {
            state = avatarState.Noeeling;
            gaobai_btn.gameObject.SetActive(false);
        }
        else if (hgd > 30 && hgd < 100)
        {
            state = avatarState.BeginToInterested;
            gaobai_btn.gameObject.SetActive(false);
        }
        else if (hgd >= 100)
        {
            if (GameManager.GetStep(avatarType) != 4)
            {
                state = avatarState.HaveFeelingLove;
                gaobai_btn.gameObject.SetActive(true);
            }
            else {
                state = avatarState.Love;
                gaobai_btn.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// A step of 0 leaves the panel closed. Steps 1 to 3 set the title from biaobaiTalk entries 1
    /// to 3 and the buttons from entry pairs 4/5, 6/7 and 8/9. For example, step 2 gives title 2
    /// and buttons 6 and 7. Any other step fills both buttons from entry 0.
    /// </summary>
    private void showBBPanel()
    {

        step = GameManager.GetStep(avatarType);

        if (step == 0)
            return;

        Title.text = biaobaiTalk.getInfo(step);

        int index1 = 0;
        int index2 = 0;
        switch (step)
        {
            case 1:
                index1 = 4;
                index2 = 5;
                break;
            case 2:
                index1 = 6;
                index2 = 7;
                break;
            case 3:
                index1 = 8;
                index2 = 9;
                break;
        }

        btn1Text.text = biaobaiTalk.getInfo(index1);
        btn2Text.text = biaobaiTalk.getInfo(index2);

        choseRoot.gameObject.SetActive(true);
    }


    //表白ui
    private bool ans(int index)
    {
        // The correct button depends on the character. Type 1 must press 1, 2, 2 for steps 1 to 3,
        // and type 2 must press 2, 1, 1. Each wrong answer passes lose as the callback to
        // showTalk, so the failure line comes after that talk.
        if (avatarType == 1)
        {
            if (step == 1)
            {
                if (index == 1) { GameManager.GetInstance().showTalk(29, null); return true; }
                else { GameManager.GetInstance().showTalk(31, lose); return false; }
            }
            else if (step == 2)
            {
                if (index == 1) { GameManager.GetInstance().showTalk(34, lose); return false; }
                else { GameManager.GetInstance().showTalk(36, null); return true; }
            }
            else if (step == 3)
            {
                if (index == 1) { GameManager.GetInstance().showTalk(39, lose); return false; }
                else { GameManager.GetInstance().showTalk(37, null); return true; }
            }
        }
        else if (avatarType == 2)
        {
            if (step == 1)
            {
                if (index == 1) { GameManager.GetInstance().showTalk(30, lose); return false; }
                else { GameManager.GetInstance().showTalk(32, null); return true; }
            }
            else if (step == 2)
            {
                if (index == 1) { GameManager.GetInstance().showTalk(33, null); return true; }
                else { GameManager.GetInstance().showTalk(35, lose); return false; }
            }
            else if (step == 3)
            {
                if (index == 1) { GameManager.GetInstance().showTalk(40, null); return true; }
                else { GameManager.GetInstance().showTalk(38, lose); return false; }
            }
        }
        // Reached for a type other than 1 or 2, or a step outside 1 to 3. talkOver then handles it
        // as a wrong answer, but no talk is shown.
        return false;
    }
    //表白失败
    private void lose()
    {
        // Waits one second through timerManager, then showLosetalk shows talk entry 42.
        timerManager.GetInstance().addTimer(1f, showLosetalk);
    }
    private void showLosetalk(int id,object obj)
    {
        // Any exception raised while showing the delayed line is swallowed, including one caused
        // by the avatar being destroyed during the wait.
        try
        {
            if (transform !=null)
            {
                GameManager.GetInstance().showTalk(42, null);
            }
        }
        catch
        {

        }
    }
    //点击模特头像
    private void avatarHUDong()
    {
        // Giving only happens when an item is selected and its name lacks L2_lianaiglzhi.
        // Otherwise the click falls through to an idle line.
        GameObject item = gameSceneManager.instance.GetSelectOBJ();
        if (item != null && !item.name.Contains("L2_lianaiglzhi"))
        {
            // The reaction plays before the value check. An item worth 0, or one missing from
            // readItemData, still gets its line but is neither used nor added.
            GiveItem(item.name);
            if (readItemData.getInfo(item.name, avatarType) == 0)
                return;
            gameSceneManager.instance.useItem(item.name, true);
            // addHGD's return value is compared with 100, so tip 6 appears on every gift while the
            // total is 100 or more and the step is not yet 4.
            if (GameManager.addHGD(item.name, avatarType) >= 100 && GameManager.GetStep(avatarType) != 4)
            {
                //可以进行表白了
                GameManager.GetInstance().showTip(6);
            }
            // Shows the new number and recomputes state, which can reveal the biaobai button.
            updataHGD();
        }
        else
        {
            talk();
        }

    }

    /// <summary>
    /// A right answer adds one to the stored step. Reaching 4 closes the panel and sets state to
    /// Love; any other new step shows the next question. A wrong answer subtracts 50 HGD. For
    /// example, 120 becomes 70, which is under 100, so the step resets to 1 and the panel closes.
    /// From 160 the total falls to 110, and the panel stays open on the same question.
    /// </summary>
    private void talkOver(int index)
    {

        if (ans(index))
        {
            // This local copy hides the step field. The field only catches up when showBBPanel
            // runs.
            int step = GameManager.GetStep(avatarType);
            step += 1;
            GameManager.SetStep(step, avatarType);

            if (step == 4)
            {
                GameManager.SetDrank(0);
                choseRoot.gameObject.SetActive(false);
                gaobai_btn.gameObject.SetActive(false);
                updataState();
            }
            else
            {
                showBBPanel();
            }


        }
        else
        {
            // The update just below also re-runs updataState, so a total under 100 hides the
            // biaobai button before the reset.
            GameManager.DeleHGD(50, avatarType);
            updataHGD();
            if (GameManager.GetHGD(avatarType) < 100)
            {
                GameManager.SetStep(1, avatarType);
                //锁定不可再表白
                GameManager.SetDrank(0);
                choseRoot.gameObject.SetActive(false);
            }

        }
    }

    /// <summary>
    /// True once setCanbb has stored a nonzero value for this character. The flag persists across
    /// sessions in PlayerPrefs.
    /// </summary>
    private bool CanBB()
    {
        int num =  PlayerPrefs.GetInt("canBB" + avatarType, 0);

        if (num == 0)
            return false;

        return true;
    }
    private void setCanbb()
    {
        PlayerPrefs.SetInt("canBB" + avatarType, 1);
    }

    /// <summary>
    /// The choice buttons reach talkOver only while the panel is visible. Clicks from any other
    /// Transform are ignored.
    /// </summary>
    private void Click(Transform tr)
    {
        if (tr == transform)
        {
            avatarHUDong();
        }
        else if(tr == gaobai_btn)
        {
            // Once the step is 4 the sequence is finished, so the button does nothing.
            if (GameManager.GetStep(avatarType) == 4)
                return;

            // The first opening needs GetDrank to be true. It then sets the persistent flag, so
            // later openings skip that requirement. Without either, tip 7 is shown instead.
            if (GameManager.GetDrank() || CanBB())
            {
                setCanbb();
                showBBPanel();
                GameManager.SetDrank(0);
            }
            else
            {
                GameManager.GetInstance().showTip(7);
            }
        }
        else if(tr == btn1)
        {
            talkOver(1);
        }
        else if(tr == btn2)
        {
            talkOver(2);
        }
    }

    /// <summary>
    /// Public so other code can refresh both the number and the state after changing HGD.
    /// </summary>
    public void updataHGD()
    {
        HGDText.text = GameManager.GetHGD(avatarType) + "";
        updataState();
    }

    #region 模特的对话
    /// <summary>
    /// 点击任何物品后 模特的对话
    /// </summary>
    void talk()
    {
        // Random.Range with int bounds excludes the upper bound. Type 1 in Noeeling therefore
        // draws from 1 to 3, and type 2 in Love from 22 to 24. Any other type keeps index 0.
        string talkStr = string.Empty;
        int Index = 0;
        switch (state)
        {
            case avatarState.Noeeling:
                if (avatarType == 1)
                {
                    Index = Random.Range(1, 4);
                }
                else if (avatarType == 2)
                {
                    Index = Random.Range(4, 7);
                }
                break;
            case avatarState.BeginToInterested:
                if (avatarType == 1)
                {
                    Index = Random.Range(7, 10);
                }
                else if (avatarType == 2)
                {
                    Index = Random.Range(10, 13);
                }
                break;
            case avatarState.HaveFeelingLove:
                if (avatarType == 1)
                {
                    Index = Random.Range(13, 16);
                }
                else if (avatarType == 2)
                {
                    Index = Random.Range(16, 19);
                }
                break;
            case avatarState.Love:
                if (avatarType == 1)
                {
                    Index = Random.Range(19, 22);
                }
                else if (avatarType == 2)
                {
                    Index = Random.Range(22, 25);
                }
                break;
        }

        talkStr = homeTalk.getInfo(Index);

        // The line is picked first but then dropped if the bubble is still visible, so clicks
        // never stack bubbles.
        if (talkRoot.gameObject.activeSelf)
            return;
        // The zero-length fade sets alpha to 0 at once, so the half-second fade-in always starts
        // from transparent.
        talkRoot.GetComponent<Image>().DOFade(0, 0);
        talkRoot.GetComponent<Image>().DOFade(1, 0.5f);

        talkRoot.gameObject.SetActive(true);
        TalkText.text = talkStr;

        // After two seconds heid fades the bubble out.
        timerManager.GetInstance().addTimer(2, heid);

    }

    /// <summary>
    /// Maps each known item name to a talk entry for each character; names not listed show nothing.
    /// For L6_xiangliang the order is reversed, entry 22 for type 1 and 21 for type 2.
    /// </summary>
    void GiveItem(string itemName)
    {
        switch (itemName)
        {
            case "L1_hongse":
                if (avatarType == 1) { GameManager.GetInstance().showTalk(1, null); }
                else if (avatarType == 2) { GameManager.GetInstance().showTalk(2, null); }
                break;
            case "L2_xiaoxiong":
                if (avatarType == 1) { GameManager.GetInstance().showTalk(3, null); }
                else if (avatarType == 2) { GameManager.GetInstance().showTalk(4, null); }
                break;
            case "L2_baobao":
                if (avatarType == 1) { GameManager.GetInstance().showTalk(5, null); }
                else if (avatarType == 2) { GameManager.GetInstance().showTalk(6, null); }
                break;
            case "L3_tuerduo":
                if (avatarType == 1) { GameManager.GetInstance().showTalk(7, null); }
                else if (avatarType == 2) { GameManager.GetInstance().showTalk(8, null); }
                break;
            case "L3_gaogx":
                if (avatarType == 1) { GameManager.GetInstance().showTalk(9, null); }
                else if (avatarType == 2) { GameManager.GetInstance().showTalk(10, null); }
                break;
            case "L4_kouhong":
                if (avatarType == 1) { GameManager.GetInstance().showTalk(11, null); }
                else if (avatarType == 2) { GameManager.GetInstance().showTalk(12, null); }
                break;
            case "L4_xiangshui":
                if (avatarType == 1) { GameManager.GetInstance().showTalk(13, null); }
                else if (avatarType == 2) { GameManager.GetInstance().showTalk(14, null); }
                break;
            case "L5_chepiao":
                if (avatarType == 1) { GameManager.GetInstance().showTalk(15, null); }
                else if (avatarType == 2) { GameManager.GetInstance().showTalk(16, null); }
                break;
            case "L5_honghua":
                if (avatarType == 1) { GameManager.GetInstance().showTalk(17, null); }
                else if (avatarType == 2) { GameManager.GetInstance().showTalk(18, null); }
                break;
            case "L6_shouzhuo":
                if (avatarType == 1) { GameManager.GetInstance().showTalk(19, null); }
                else if (avatarType == 2) { GameManager.GetInstance().showTalk(20, null); }
                break;
            case "L6_xiangliang":
                if (avatarType == 1) { GameManager.GetInstance().showTalk(22, null); }
                else if (avatarType == 2) { GameManager.GetInstance().showTalk(21, null); }
                break;
            case "meiguihua999":
                if (avatarType == 1) { GameManager.GetInstance().showTalk(44, null); }
                else if (avatarType == 2) { GameManager.GetInstance().showTalk(45, null); }
                break;
        }
    }
    /// <summary>
    /// Uses the same bubble, fade-in and two-second hide as talk, but with fixed text for each
    /// type.
    /// </summary>
    void NoeelingTalk()
    {

        if (talkRoot.gameObject.activeSelf)
            return;


        talkRoot.GetComponent<Image>().DOFade(0, 0);
        talkRoot.GetComponent<Image>().DOFade(1, 0.5f);

        talkRoot.gameObject.SetActive(true);
        string talkStr = string.Empty;
        if (avatarType == 1)
        {
            talkStr = "我是萝莉兽";
        }
        else if (avatarType == 2)
        {
            talkStr = "我是女神经";
        }
        TalkText.text = talkStr;

        timerManager.GetInstance().addTimer(2, heid);

    }
    /// <summary>
    /// DOTween kills a tween on completion by default, so OnKill hides and clears the bubble after
    /// the half-second fade-out. That reset makes the activeSelf check in talk pass again.
    /// </summary>
    void heid(int id, object obj)
    {
        try
        {
            talkRoot.GetComponent<Image>().DOFade(0, 0.5f).OnKill(() =>
            {
                talkRoot.gameObject.SetActive(false);
                TalkText.text = string.Empty;
            });
        }
        catch
        {

        }
    }
    #endregion
}
