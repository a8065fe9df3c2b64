/*
 * Checks the shared panels GameManager opens: tips, talks, message boxes, waiting screens, and the
 * store, help and video panels. It also checks the gold display and the text lookups that depend
 * on the system language. Each test builds the level first, and panels are found by their (Clone)
 * paths under the Canvas_ui root or the scene PanelRoot.
 */
using GalbetixGUI;
using UnityEngine;
using Xunit;

public class PanelsTests : GameTest
{
    [Fact]
    public void ShowTip_ShowsTheTipInTheSystemLanguage_AClickClosesIt()
    {
        Level();
        GameManager.GetInstance().showTip(1);
        Assert.Equal("Something seems to belong on the TV.", TextAt(TipPanel + "/Text"));
        Program.Click(TipPanel);
        Assert.Null(GameObject.Find(TipPanel));

        // ChineseSimplified switches the tip text. An unknown id, 99, logs its id and leaves the
        // tip text empty.
        Application.systemLanguage = SystemLanguage.ChineseSimplified;
        GameManager.GetInstance().showTip(1);
        Assert.Equal("电视上好像该放点什么。", TextAt(TipPanel + "/Text"));
        Assert.Contains("GameID--99", Log(() => GameManager.GetInstance().showTip(99)));
        Assert.Equal("", TextAt(TipPanel + "/Text"));
    }

    [Fact]
    public void ShowTalk_AClickClosesItAndCallsBack_ASecondTalkReplacesTheFirst()
    {
        Level();
        int called = 0;
        // Only the second talk's callback runs, adding 10, because the first panel is replaced and
        // never closed by a click.
        GameManager.GetInstance().showTalk(41, () => called += 1);
        GameManager.GetInstance().showTalk(42, () => called += 10);
        Assert.Equal("The confession failed. Try harder.", TextAt(TalkPanel + "/Text"));
        Program.Click(TalkPanel);
        Assert.Null(GameObject.Find(TalkPanel));
        Assert.Equal(10, called);

        // On WindowsPlayer showTalk opens no panel and runs the callback at once, adding 100 for a
        // total of 110.
        Application.platform = RuntimePlatform.WindowsPlayer;
        GameManager.GetInstance().showTalk(41, () => called += 100);
        Assert.Equal(110, called);
        Assert.Null(GameObject.Find(TalkPanel));
    }

    [Fact]
    public void ShowMessage_ShowsTitleAndMessage()
    {
        Level();
        GameManager.GetInstance().showMessage("Title", "Body");
        Assert.Equal("Title", TextAt("Canvas_ui/Root/messageBox(Clone)/title"));
        Assert.Equal("Body", TextAt("Canvas_ui/Root/messageBox(Clone)/message"));
    }

    [Fact]
    public void ShowWaiting_ClosesAfterItsSecondsOrOnCloseWaiting()
    {
        Level();
        GameManager.GetInstance().showWaiting(2);
        Assert.NotNull(GameObject.Find("Canvas_ui/Root/waiting(Clone)"));
        // The panel from showWaiting(2) is gone after 2.1 s, and a 30 s one closes at once through
        // closeWaiting.
        EngineHost.Run(2.1f);
        Assert.Null(GameObject.Find("Canvas_ui/Root/waiting(Clone)"));

        GameManager.GetInstance().showWaiting(30);
        PanelManager.GetInstance().closeWaiting();
        Assert.Null(GameObject.Find("Canvas_ui/Root/waiting(Clone)"));
    }

    [Fact]
    public void ReqHelp_OpensTheStoreWithoutGold_ElsePaysFiveAndOpensTheHint()
    {
        Level();
        // On level 2 the starting gold opens the store instead of help. The gold checks fit a
        // starting count of 3: setGoldCount(4) makes 7 and help costs 5, leaving X2, while in the
        // next test 3 + 5 shows X8.
        GameManager.cur_level = 2;
        GameManager.GetInstance().reqHelp();
        Assert.NotNull(GameObject.Find("Canvas_ui/Root/storePanel(Clone)"));
        Assert.Null(GameObject.Find("Canvas_ui/Root/helpPanel(Clone)"));

        GameManager.GetInstance().setGoldCount(4);
        GameManager.GetInstance().reqHelp();
        Assert.Equal("X2", TextAt("Canvas_ui/Root/uiPanel/mask/root/Button_Gold/Text"));
        Assert.NotNull(GameObject.Find("Canvas_ui/Root/helpPanel(Clone)"));
    }

    [Fact]
    public void ReqHelp_OnLevel1_OpensTheVideoPanelUntilVideoAndRating()
    {
        Level();
        GameManager.cur_level = 1;
        // On level 1, with a homePanel present, help stays behind the video panel until both
        // lookVedio and hasPJ are stored as 1.
        Program.Make("home", typeof(homePanel));
        GameManager.GetInstance().reqHelp();
        Assert.NotNull(GameObject.Find("Canvas_ui/Root/LookVedioPanel(Clone)"));
        Assert.Null(GameObject.Find("Canvas_ui/Root/helpPanel(Clone)"));

        Object.Destroy(GameManager.helpPanelOBJ);
        PlayerPrefs.SetInt("lookVedio", 1);
        PlayerPrefs.SetInt("hasPJ", 1);
        GameManager.GetInstance().reqHelp();
        Assert.NotNull(GameObject.Find("Canvas_ui/Root/helpPanel(Clone)"));
    }

    [Fact]
    public void SetGoldCount_UpdatesTheLevelAndHomeGold()
    {
        Level();
        // setGoldCount updates both the level's gold button and the home gold text made under
        // homePanel.
        Program.Make("home/gold", typeof(UnityEngine.UI.Text));
        Program.Make("home", typeof(homePanel));
        GameManager.GetInstance().setGoldCount(5);
        Assert.Equal("X8", TextAt("Canvas_ui/Root/uiPanel/mask/root/Button_Gold/Text"));
        Assert.Equal("X8", TextAt("home/gold"));
    }

    [Fact]
    public void Lookups_FollowTheSystemLanguage()
    {
        Level();
        Assert.Equal("Who are you?", homeTalk.getInfo(1));
        Assert.Equal("Confess", otherInfo.getInfo(29));
        Assert.Equal("What do you like about me?", biaobaiTalk.getInfo(1));
        Assert.Equal("You have to get through the last level", langChange.text1());
        // readItemData returns 0 both for a field with no value and for an unknown item name.
        Assert.Equal(10, readItemData.getInfo("L1_hongse", 1));
        Assert.Equal(0, readItemData.getInfo("L1_hongse", 2));
        Assert.Equal(0, readItemData.getInfo("unknown", 1));

        // Chinese gives the simplified texts, while ChineseTraditional has its own text for
        // langChange.
        Application.systemLanguage = SystemLanguage.Chinese;
        Assert.Equal("你是谁呀？", homeTalk.getInfo(1));
        Assert.Equal("表白", otherInfo.getInfo(29));
        Assert.Equal("你喜欢我什么？", biaobaiTalk.getInfo(1));
        Assert.Equal("必须先打通上一关", langChange.text1());
        Application.systemLanguage = SystemLanguage.ChineseTraditional;
        Assert.Equal("必須先打通上一關", langChange.text1());
    }
}
