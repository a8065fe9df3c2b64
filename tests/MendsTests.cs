/*
 * Checks single behaviours of level1_event, talkContal and OpUiManager outside a full play path.
 * Each is made with Program.Make and started with EngineHost.Run(0).
 */
using UnityEngine;
using Xunit;

public class MendsTests : GameTest
{
    [Fact]
    public void Level1Event_OnReopen_ShowsBtn6While4IsSetAnd21IsNot()
    {
        Level();
        GameObject.Find(Scene1).SendMessage("Over4");
        // Flags survive EngineHost.Clear: with flag 4 stored, btn_6 shows on reopen, and once flag
        // 21 is stored as well it stays hidden.
        EngineHost.Clear();
        Level();
        GameObject scene = Scene1With(typeof(level1_event));
        Assert.NotNull(GameObject.Find(Scene1 + "/btn_6"));
        scene.SendMessage("Over21");
        EngineHost.Clear();
        Level();
        Scene1With(typeof(level1_event));
        Assert.Null(GameObject.Find(Scene1 + "/btn_6"));
    }

    [Fact]
    public void TalkContal_ShowsItsTalkID()
    {
        Level();
        ((talkContal)Program.Make("talk").AddComponent(typeof(talkContal))).talkID = 5;
        EngineHost.Run(0);
        Assert.Equal("A handbag? I don't need one yet.", TextAt(TalkPanel + "/Text"));
    }

    [Fact]
    public void OpUiManager_ShowAvatar_FillsTheCardWithTheAffectionAndMovesItIn()
    {
        // Affection for avatar 2 is seeded before the card is made. The five info texts exist as
        // avatarInfo children, and the y of 209 is read after one more Run.
        PlayerPrefs.SetInt("hgd_2", 40);
        foreach (string text in new[] { "name", "Age", "character", "hobby", "Popularity" })
            Program.Make("card/avatarInfo/" + text, typeof(UnityEngine.UI.Text));
        OpUiManager card = (OpUiManager)Program.Make("card").AddComponent(typeof(OpUiManager));
        EngineHost.Run(0);
        card.showAvatar(2);
        EngineHost.Run(0);
        Assert.Equal("名字：女神经", TextAt("card/avatarInfo/name"));
        Assert.Equal("好感度：40", TextAt("card/avatarInfo/Popularity"));
        Assert.Equal(209, card.transform.Find("avatarInfo").localPosition.y);
    }
}
