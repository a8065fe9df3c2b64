/*
 * Drives whole play paths through the example level. Each test builds the level with Level, adds
 * any extra objects with Program.Make and advances time with EngineHost.Run. It acts through
 * Program.Click or SendMessage, then reads the resulting texts, panels and flags. Objects made
 * after Level get an EngineHost.Run(0) before they are clicked. Texts are checked in English, the
 * language the base constructor sets, and affection and confession state is seeded in PlayerPrefs
 * under hgd_1 before Level builds the scene.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void GivingAnItem_ShowsTheReactionAddsAffectionAndUsesTheItem()
    {
        Level();
        // An item is selected by clicking it in the item bar and used by clicking the target.
        // L1_hongse raises affection from a fresh 0 to 10, is removed from the bar and leaves
        // nothing selected.
        Program.Click(Items + "L1_hongse");
        Program.Click(Avatar1);
        Assert.Equal("Wow, red, so pretty!", TextAt(TalkPanel + "/Text"));
        Assert.Equal("10", TextAt(Avatar1 + "/hgd/Text"));
        Assert.Null(GameObject.Find(Items + "L1_hongse"));
        Assert.Null(gameSceneManager.instance.GetSelectOBJ());

        // A refused item only gives the avatar's line: affection stays at 10 and L2_baobao remains
        // in the bar.
        Program.Click(Items + "L2_baobao");
        Program.Click(Avatar1);
        Assert.Equal("A handbag? I don't need one yet.", TextAt(TalkPanel + "/Text"));
        Assert.Equal("10", TextAt(Avatar1 + "/hgd/Text"));
        Assert.NotNull(GameObject.Find(Items + "L2_baobao"));
    }

    [Fact]
    public void FullAffection_ShowsTip6AndTheConfessButton()
    {
        // Stored affection of 60 plus the rose is enough to fill it, and the confess button
        // biaobai is absent until then.
        PlayerPrefs.SetInt("hgd_1", 60);
        Level();
        Assert.Null(GameObject.Find(Avatar1 + "/biaobai"));
        Program.Click(Items + "meiguihua999");
        Program.Click(Avatar1);
        Assert.Equal("Affection is full: you can confess now!", TextAt(TipPanel + "/Text"));
        Assert.Equal("Confess", TextAt(Avatar1 + "/biaobai/Text"));
    }

    [Fact]
    public void IdleClick_ShowsABubbleThatFadesInAndHidesAfterTwoSeconds()
    {
        Level();
        // L2_lianaiglzhi is neither accepted nor refused, so the avatar answers with one of three
        // idle lines and the item stays in the bar.
        Program.Click(Items + "L2_lianaiglzhi");
        Program.Click(Avatar1);
        Assert.Contains(TextAt(Avatar1 + "/talk/info"), new[] { "Who are you?", "Stop staring at me.", "I want my mom." });
        Image bubble = GameObject.Find(Avatar1 + "/talk").GetComponent<Image>();
        // Timeline: at 0.02 s the bubble is still nearly transparent, by 1.72 s it is opaque, and
        // by 2.72 s the talk object can no longer be found and the kept Image's info text is
        // empty.
        EngineHost.Run(0.02f);
        Assert.True(bubble.color.a < 0.1f);
        EngineHost.Run(1.7f);
        Assert.Equal(1, bubble.color.a);
        Assert.NotNull(GameObject.Find(Items + "L2_lianaiglzhi"));
        EngineHost.Run(1);
        Assert.Null(GameObject.Find(Avatar1 + "/talk"));
        Assert.Equal("", bubble.transform.Find("info").GetComponent<Text>().text);
    }

    [Fact]
    public void Confession_RightAnswersEndInLove()
    {
        PlayerPrefs.SetInt("hgd_1", 100);
        // SetDrank(1) is needed here, because without it the confess button only shows tip 7, as a
        // later test checks.
        GameManager.SetDrank(1);
        Level();
        Program.Click(Avatar1 + "/biaobai");
        Assert.Equal("What do you like about me?", TextAt(Avatar1 + "/chose/1/biaoti"));
        Assert.Equal("You are cute.", TextAt(Avatar1 + "/chose/1/1/Text"));
        Assert.Equal("You are special.", TextAt(Avatar1 + "/chose/1/2/Text"));
        // Option 1 answers the first question: the avatar replies and the next question replaces
        // the title.
        Program.Click(Avatar1 + "/chose/1/1");
        Assert.Equal("Hehe, I think so too!", TextAt(TalkPanel + "/Text"));
        Assert.Equal("Will you always be good to me?", TextAt(Avatar1 + "/chose/1/biaoti"));
        // The last two clicks both pick option 2. After them the avatar is in Love and both the
        // confess button and the choice panel are removed.
        Program.Click(Avatar1 + "/chose/1/2");
        Program.Click(Avatar1 + "/chose/1/2");
        Assert.Equal("Okay, slowly then!", TextAt(TalkPanel + "/Text"));
        Assert.Equal(avatarState.Love, GameObject.Find(Avatar1).GetComponent<AvatarContrl>().state);
        Assert.Null(GameObject.Find(Avatar1 + "/biaobai"));
        Assert.Null(GameObject.Find(Avatar1 + "/chose"));
    }

    [Fact]
    public void Confession_AWrongAnswerCosts50_Under100ItResets_AndTheFailureLineFollows()
    {
        // Worked numbers: 170 minus 50 gives 120 and the choices stay. A second wrong answer gives
        // 70, which is under 100, so the choice panel closes and the wrong answer's line shows.
        PlayerPrefs.SetInt("hgd_1", 170);
        GameManager.SetDrank(1);
        Level();
        Program.Click(Avatar1 + "/biaobai");
        Program.Click(Avatar1 + "/chose/1/2");
        Assert.Equal("120", TextAt(Avatar1 + "/hgd/Text"));
        Assert.NotNull(GameObject.Find(Avatar1 + "/chose"));
        Program.Click(Avatar1 + "/chose/1/2");
        Assert.Equal("70", TextAt(Avatar1 + "/hgd/Text"));
        Assert.Null(GameObject.Find(Avatar1 + "/chose"));
        Assert.Equal("Special? I don't get it.", TextAt(TalkPanel + "/Text"));

        // Closing that line brings the failure talk with a delay: nothing is shown at 0.9 s, and
        // the talk is up by 1.1 s.
        Program.Click(TalkPanel);
        EngineHost.Run(0.9f);
        Assert.Null(GameObject.Find(TalkPanel));
        EngineHost.Run(0.2f);
        Assert.Equal("The confession failed. Try harder.", TextAt(TalkPanel + "/Text"));
    }

    [Fact]
    public void ConfessButton_WithoutTheDrink_ShowsTip7_UnlessUnlockedBefore()
    {
        // With full affection but no SetDrank, the button only shows tip 7 and opens no choices.
        // Once canBB1 is stored as 1, the next click opens the choices without the drink.
        PlayerPrefs.SetInt("hgd_1", 100);
        Level();
        Program.Click(Avatar1 + "/biaobai");
        Assert.Equal("Not brave enough to confess yet: have a drink first.", TextAt(TipPanel + "/Text"));
        Assert.Null(GameObject.Find(Avatar1 + "/chose"));
        PlayerPrefs.SetInt("canBB1", 1);
        Program.Click(Avatar1 + "/biaobai");
        Assert.NotNull(GameObject.Find(Avatar1 + "/chose"));
    }

    [Fact]
    public void LevelObjects_ShowTheirTipsWithoutTheirItem()
    {
        Level();
        // Each object gets an item script next to its event script. Only the TV is given an item
        // name, L1_hongse, so clicking any of them with nothing selected shows its tip.
        Program.Make(Scene1 + "/tv", typeof(putItem_op), typeof(L1_dianshang)).GetComponent<putItem_op>().itemName = "L1_hongse";
        Program.Make(Scene1 + "/guizi6", typeof(putItem_op_new), typeof(l2_guizi6_event));
        Program.Make(Scene1 + "/girl", typeof(putItem_op), typeof(l2_xiaonvhai));
        Program.Make(Scene1 + "/dog", typeof(L3_goubudao));
        EngineHost.Run(0);
        Program.Click(Scene1 + "/tv");
        Assert.Equal("Something seems to belong on the TV.", TextAt(TipPanel + "/Text"));
        Program.Click(Scene1 + "/guizi6");
        Assert.Equal("The cabinet won't open: it needs the right item.", TextAt(TipPanel + "/Text"));
        Program.Click(Scene1 + "/dog");
        Assert.Equal("The dog can't reach it.", TextAt(TipPanel + "/Text"));
        // The girl shows no tip; the check is only that her line reaches the console, which Log
        // captures.
        Assert.Contains("我喜欢狗狗", Log(() => Program.Click(Scene1 + "/girl")));

        // The open tip is closed first, so the final null check proves that the right item on the
        // TV shows no tip. The item is used up.
        Program.Click(TipPanel);
        Program.Click(Items + "L1_hongse");
        Program.Click(Scene1 + "/tv");
        Assert.Null(GameObject.Find(TipPanel));
        Assert.Null(GameObject.Find(Items + "L1_hongse"));
    }

    [Fact]
    public void RoomCardAndCabinet6_FollowScene1()
    {
        Level();
        // l2_fangka shows its tip as soon as it is made, with no Run in between.
        Program.Make(Scene1 + "/card", typeof(l2_fangka));
        Assert.Equal("The room card opens a door.", TextAt(TipPanel + "/Text"));
        Program.Make(Scene1 + "/guizi6/root/mask");
        GameObject cabinet = Program.Make(Scene1 + "/guizi6", typeof(l2_guizi6));
        EngineHost.Run(0);
        // Without flag 5 the cabinet's mask only reports that it is locked.
        Program.Click(Scene1 + "/guizi6/root/mask");
        Assert.Equal("The cabinet is locked.", TextAt(TipPanel + "/Text"));

        // After Over5 sets flag 5 on scene1, the mask is gone only once the cabinet has been
        // disabled and enabled again.
        GameObject.Find(Scene1).SendMessage("Over5");
        cabinet.SetActive(false);
        cabinet.SetActive(true);
        Assert.Null(GameObject.Find(Scene1 + "/guizi6/root/mask"));
    }

    [Fact]
    public void Flags_ShowAndHidePanelObjects_AndPersistAcrossAReload()
    {
        Level();
        GameObject scene = Scene1With(typeof(Level2_event), typeof(level1_event));
        // Flag 17 shows bg and btn_10. Clearing 17 with ChangeValueToFlase hides bg, flag 4 shows
        // btn_6, and flag 21 hides it again.
        scene.SendMessage("Over17");
        Assert.NotNull(GameObject.Find(Scene1 + "/bg"));
        Assert.NotNull(GameObject.Find(Scene1 + "/btn_10"));
        scene.SendMessage("ChangeValueToFlase", 17);
        Assert.Null(GameObject.Find(Scene1 + "/bg"));
        scene.SendMessage("Over4");
        Assert.NotNull(GameObject.Find(Scene1 + "/btn_6"));
        scene.SendMessage("Over21");
        Assert.Null(GameObject.Find(Scene1 + "/btn_6"));

        // Flag 17 is set again and the engine cleared while PlayerPrefs is kept. A rebuilt scene1
        // holding only Level2_event then shows bg from the stored flag.
        scene.SendMessage("Over17");
        EngineHost.Clear();
        Level();
        Scene1With(typeof(Level2_event));
        Assert.NotNull(GameObject.Find(Scene1 + "/bg"));
    }

    [Fact]
    public void Dial_EightStepsSetFlag17_ZeroSetsFlag16_OthersClear17()
    {
        Level();
        GameObject.Find(Scene1).SendMessage("Over13");
        Program.Make(Scene1 + "/dials/1");
        pic_ro_level2 dials = (pic_ro_level2)Program.Make(Scene1 + "/dials").AddComponent(typeof(pic_ro_level2));
        // A single dial that turns 30 degrees per click.
        dials.btnCount = 1;
        dials.jiaodu = 30;
        EngineHost.Run(0);
        scenePanel_common flags = GameObject.Find(Scene1).GetComponent<scenePanel_common>();
        Transform dial = dials.transform.Find("1");

        // Each click plays btnCommon once, and the 0.3 s run lets the turn finish: 8 × 30 = 240
        // degrees sets flag 17.
        string log = Log(() => { for (int i = 0; i < 8; i++) Program.Click(Scene1 + "/dials/1"); });
        Assert.Equal(8, Regex.Matches(log, "PlayOneShot btnCommon").Count);
        EngineHost.Run(0.3f);
        Assert.Equal(240, dial.localRotation.eulerAngles.z, 2);
        Assert.True(flags.isOver17);
        // A ninth click, at 270 degrees, clears 17. Three more bring 12 × 30 = 360, read back as
        // 0, which sets flag 16.
        Program.Click(Scene1 + "/dials/1");
        Assert.False(flags.isOver17);
        for (int i = 0; i < 3; i++)
            Program.Click(Scene1 + "/dials/1");
        EngineHost.Run(0.3f);
        Assert.Equal(0, dial.localRotation.eulerAngles.z % 360, 2);
        Assert.True(flags.isOver16);
    }

    [Fact]
    public void Cabinet_OpensOnceWhenEveryDialIsOnItsTarget()
    {
        Level();
        Program.Make(Scene1 + "/guizi/1");
        Program.Make(Scene1 + "/guizi/2");
        GameObject cabinet = Program.Make(Scene1 + "/guizi", typeof(pic_ro_level2), typeof(overEvent), typeof(overEvent_l1));
        pic_ro_level2 dials = cabinet.GetComponent<pic_ro_level2>();
        dials.btnCount = 2;
        dials.jiaodu = 90;
        dials.a1 = 1;
        dials.a2 = 2;
        overEvent over = cabinet.GetComponent<overEvent>();
        over.CanOver = true;
        over.OverLevel = 3;
        over.talkID = 23;
        cabinet.GetComponent<overEvent_l1>().talkID = 23;
        EngineHost.Run(0);

        // Two 90-degree dials: one click on dial 1 and one on dial 2 do not pass level 3, but a
        // second click on dial 2 does. Level 1 passes with it and talk 23 shows.
        Program.Click(Scene1 + "/guizi/1");
        Program.Click(Scene1 + "/guizi/2");
        Assert.False(GameManager.GetPassLevel(3));
        Program.Click(Scene1 + "/guizi/2");
        Assert.True(GameManager.GetPassLevel(3));
        Assert.True(GameManager.GetPassLevel(1));
        Assert.Equal("Something seems to be here.", TextAt(TalkPanel + "/Text"));

        // The pass flag is reset and dial 2 is turned four more times. That is a full 360 degrees,
        // back to star2 = 2, and the level does not pass again.
        PlayerPrefs.SetInt("isPassLevel3", 0);
        for (int i = 0; i < 4; i++)
            Program.Click(Scene1 + "/guizi/2");
        Assert.Equal(2, dials.star2);
        Assert.False(GameManager.GetPassLevel(3));
    }

    [Fact]
    public void Guizi4Over_ClosesThePanelShownAndClicksReturn()
    {
        Level();
        // level3__guizi4_over acts on start: the guizi4 panel is removed and scene1 stays. The tip
        // that follows is the one from L3_goubudao, the script on room.
        Program.Make("Canvas_scene/PanelRoot/guizi4");
        Program.Make(Scene1 + "/room/return");
        Program.Make(Scene1 + "/room", typeof(L3_goubudao));
        Program.Make(Scene1 + "/room/door/over", typeof(level3__guizi4_over));
        EngineHost.Run(0);
        Assert.Null(GameObject.Find("Canvas_scene/PanelRoot/guizi4"));
        Assert.NotNull(GameObject.Find(Scene1));
        Assert.Equal("The dog can't reach it.", TextAt(TipPanel + "/Text"));
    }

    [Fact]
    public void Level0Start_ShowsTalk41()
    {
        Level();
        Program.Make("start", typeof(level0_start1));
        EngineHost.Run(0);
        Assert.Equal("Welcome! Help them find the things they like.", TextAt(TalkPanel + "/Text"));
    }

    [Fact]
    public void LoadingText_TypesFiveDotsASecondAgainAndAgain()
    {
        // No Level is needed, because loadingText works on its own Text. At 0.5 s two dots show,
        // by 1.3 s the count has wrapped back to one, and at 2.3 s it is one again.
        Text dots = Program.Make("loading", typeof(Text), typeof(loadingText)).GetComponent<Text>();
        EngineHost.Run(0.5f);
        Assert.Equal("..", dots.text);
        EngineHost.Run(0.8f);
        Assert.Equal(".", dots.text);
        EngineHost.Run(1);
        Assert.Equal(".", dots.text);
    }
}
