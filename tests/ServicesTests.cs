/*
 * Drives the game manager's ad timing, in-app purchases, level progress and store links through
 * simulated scenes. Each test builds scene objects, advances time with EngineHost.Run and captures
 * logged engine calls with Log. It then checks the log, PlayerPrefs, the loaded level name or the
 * objects found in the scene.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ServicesTests : GameTest
{
    [Fact]
    public void Level0Over_LoadsLevel122OneSecondLater()
    {
        Program.Make("over", typeof(level0_over));
        // 0.9 s falls just short of the one-second delay, so the level is already marked passed
        // but no scene has loaded yet; the next 0.2 s crosses it.
        EngineHost.Run(0.9f);
        Assert.True(GameManager.GetPassLevel(0));
        Assert.Null(Application.loadedLevelName);
        EngineHost.Run(0.2f);
        Assert.Equal("loading", Application.loadedLevelName);
        Assert.Equal(122, GameManager.GetInstance().GetCurLevel());
    }

    [Fact]
    public void LoadOver_ShowsAnInterstitialEvery120Seconds_ASecondCallReplacesTheTimer()
    {
        Level();
        // 119.9 s stays just under the 120 s interval, so the banner and the ad load appear in the
        // log without an interstitial show.
        string log = Log(() => { GameManager.GetInstance().loadOver(); EngineHost.Run(119.9f); });
        Assert.Contains("Advertisement.Banner.Show", log);
        Assert.Contains("Advertisement.Load", log);
        Assert.DoesNotContain("Advertisement.Show", log);
        Assert.Contains("Advertisement.Show", Log(() => EngineHost.Run(0.2f)));

        // The first timer showed at 120 s, so its next show would come at 240 s. The clock reaches
        // 180.1 s before loadOver restarts the timer, then 241.1 s, and still nothing shows. The
        // next 60 s puts the clock 121 s past the second call, and only then does a show appear.
        log = Log(() => { EngineHost.Run(60); GameManager.GetInstance().loadOver(); EngineHost.Run(61); });
        Assert.DoesNotContain("Advertisement.Show", log);
        Assert.Contains("Advertisement.Show", Log(() => EngineHost.Run(60)));
    }

    [Fact]
    public void GameManagerStart_InitialisesAds_AndTheAdButtonShows()
    {
        Program.Make("ad/Button").SetActive(false);
        Program.Make("ad", typeof(showADMoveImage));
        // GameObject.Find returns only active objects, and the button was deactivated first, so
        // finding it means the ad image script switched it back on.
        Assert.Contains("Advertisement.Initialize", Log(() => { GameManager.GetInstance(); EngineHost.Run(1.1f); }));
        Assert.NotNull(GameObject.Find("ad/Button"));
    }

    [Fact]
    public void UnpaidPurchase_ClosesTheWaitingPanelAndGrantsNothing()
    {
        Level();
        GameManager.cur_level = 2;
        // No purchase is marked paid here, so the store still initialises but no tips are granted
        // and no help panel opens.
        GameManager.GetInstance().buyHelp();
        Assert.True(GameManager.storeInitOk);
        Assert.Null(GameObject.Find("Canvas_ui/Root/waiting(Clone)"));
        Assert.False(GameManager.GetInstance().GetAllTips(2));
        Assert.Null(GameObject.Find("Canvas_ui/Root/helpPanel(Clone)"));
    }

    [Fact]
    public void PaidHintPurchase_OpensTheHintPanel()
    {
        Level();
        GameManager.cur_level = 2;
        // Marks the next purchase as paid, so buyHelp completes and grants the hints.
        UnityPurchasing.PayNextPurchase();
        GameManager.GetInstance().buyHelp();
        Assert.True(GameManager.GetInstance().GetAllTips(2));
        Assert.NotNull(GameObject.Find("Canvas_ui/Root/helpPanel(Clone)"));
        Assert.Null(GameObject.Find("Canvas_ui/Root/waiting(Clone)"));
    }

    [Fact]
    public void AdsBoughtOff_ShowNoBannerNorInterstitial()
    {
        Level();
        UnityPurchasing.PayNextPurchase();
        Assert.Contains("Advertisement.Banner.Hide", Log(GameManager.BuyAD));
        string log = Log(() => { GameManager.GetInstance().loadOver(); EngineHost.Run(121); });
        // Waiting 121 s passes the interstitial interval, and matching ".Show" covers both the
        // banner and the interstitial.
        Assert.DoesNotContain(".Show", log);
    }

    [Fact]
    public void PassLevel_UnlocksTheNextLevelHidesTheBannerAndLoads()
    {
        GameManager.cur_level = 3;
        GameManager.GetInstance().showHeidAD();
        Assert.Contains("Advertisement.Banner.Hide", Log(GameManager.passLevel));
        // Passing level 3 sets level 4 to state 1 and leaves level 5 at 0.
        Assert.Equal(1, GameManager.GetLevelState(4));
        Assert.Equal(0, GameManager.GetLevelState(5));
        Assert.Equal("loading", Application.loadedLevelName);
        Assert.Equal(1000, GameManager.GetInstance().GetCurLevel());
        Assert.Equal(1, GameManager.GetInstance().GetIsPassOver());
    }

    [Fact]
    public void Clear_RecordsOnlyTheNextLevelInOrder()
    {
        GameManager.cur_level = 2;
        GameManager.GetInstance().clear();
        Assert.Equal(0, PlayerPrefs.GetInt("curPassLevel"));
        GameManager.cur_level = 1;
        // Clearing level 2 before level 1 leaves curPassLevel at 0, and clearing 1 and then 2
        // stores 2, so only the next level in order gets recorded.
        GameManager.GetInstance().clear();
        GameManager.cur_level = 2;
        GameManager.GetInstance().clear();
        Assert.Equal(2, PlayerPrefs.GetInt("curPassLevel"));
    }

    [Fact]
    public void StorePages_Open()
    {
        string log = Log(() => { GameManager.GetInstance().goToPJ(); GameManager.GetInstance().moGame(); });
        Assert.Contains("OpenURL market://details?id=com.example.game", log);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=example-developer", log);
    }
}
