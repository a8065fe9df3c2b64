using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
#if UNITY_IOS
using System.Runtime.InteropServices;
#endif
using ProjectParameter;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour
{
    #region 游戏配置
    #region 关卡配置
    /// <summary>
    /// 是否播放
    /// </summary>
    public static bool playVideo;//是否打开了激励视频界面
    public static int cur_level = 122;//当前关卡
    public static int Max_level = 7;//总关卡
    #endregion
    #region 动画播放配置
    /// <summary>
    /// 打开场景动画时长  
    /// </summary>
    public static float sceneAnimTime = 0.6f;//打开场景动画时长      
    #endregion
    #endregion
    /// <summary> 管理器唯一实例 </summary> 
    private static GameManager instance;
    public static GameObject helpPanelOBJ;//提示panel
    public static GameObject waitingPanel;
    public static GameObject talkPanelOBJ;
    public static GameObject tipPanelOBJ;
    public static GameObject messageShowObj;
    public static bool storeInitOk;//商店初始化完成
    public static bool isDbug;//是否调试状态
    public delegate void talkOverCallback();
    /// <summary> 单件模式 </summary> 
    public static GameManager GetInstance()
    {
        if (instance == null)
        {
            //场景中创建唯一的该脚本对象 
            GameObject singleton = new GameObject();
            singleton.name = "GameManager";

            instance = singleton.AddComponent(typeof(GameManager)) as GameManager;
           
        }
        return instance;
    }
    //广告初始化
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        StartCoroutine(initAD());
        
    }
    /// <summary> 初始化广告 </summary> 
    IEnumerator initAD()
    {
        if (Advertisement.isSupported)
        {
            //如果ad支持，进行ad的初始化
            if (Application.platform == RuntimePlatform.Android)
            {
                Advertisement.Initialize("YOUR_ANDROID_GAME_ID", false);//初始化ad服务
            }
            else//ios
            {
                Advertisement.Initialize("YOUR_IOS_GAME_ID", false);
            }
        }

        while (!Advertisement.isInitialized || !Advertisement.IsReady())//没有初始化或者广告没有准备好
        {
            yield return new WaitForSeconds(0.5f);//等待ad初始化
        }
    }

    // Update is called once per frame
    void Update()
    {
     
        
    }
  
    #region 判断是否观看视频之后的提示
    /// <summary> 判断是否观看视频之后的提示 </summary> 
    public static bool CanShowFirstTip()
    {
        int playedVideo = PlayerPrefs.GetInt("lookVedio", 0);
        int hasPJ = PlayerPrefs.GetInt("hasPJ", 0);

        if (playedVideo == 1 && hasPJ == 1)
        {
            return true;
        }

        return false;
    }
    #endregion

    #region 关卡通行系统
    /// <summary>
    /// 获得当前关卡
    /// </summary>
    public int GetCurLevel()
    {
        return PlayerPrefs.GetInt("curLevel", 1);
    }
    /// <summary>
    /// 设置当前关卡
    /// </summary>
    public void SetCurLevel(int level)
    {
        PlayerPrefs.SetInt("curLevel", level);
    }
    /// <summary>
    /// 获得是否通关过
    /// </summary>
    public int GetIsPassOver()
    {
        return PlayerPrefs.GetInt("IsPassOver", 0);
    }
    /// <summary>
    /// 设置通关
    /// </summary>
    public void SetIsPassOver()
    {
        PlayerPrefs.SetInt("IsPassOver", 1);
    }
    public void BuylevelUnlock()
    {
    }

    /// <summary>
    /// 通关本关卡
    /// </summary> 
    public static void passLevel()
    {
        UnlockLevel(cur_level + 1);
        GameManager.GetInstance().loadLevel(1000);
        if (ad_script.instance == null)
            return;
        ad_script.GetInstance().hiedBanner();

    }
    /// <summary>
    /// 跳入Level
    /// </summary>
    public void loadLevel(int level)
    {
        if (level > Max_level)
        {
            SetIsPassOver();
        }

        cur_level = level;
        SetCurLevel(cur_level);
        Application.LoadLevelAsync("loading");
    }
    public void loadOver()
    {
        ad_script.GetInstance().showHiedBanner();
        ad_script.GetInstance().RequestInter();

        if (TimerID != 0)
        {
            timerManager.GetInstance().cancelTimer(TimerID);
        }
        TimerID = timerManager.GetInstance().addTimer(120f, 120, showNextAD);
    }
    int TimerID;
    void showNextAD(int id, object obj)
    {
        if (id != TimerID)
            return;

        if (gameSceneManager.instance == null)
            return;

        ad_script.GetInstance().showInter();
        StartCoroutine(requestNextAD());
    }
    IEnumerator requestNextAD()
    {
        yield return new WaitForSeconds(10);
        ad_script.GetInstance().RequestInter();
    }
    /// <summary>
    /// //退出该关卡去下一关
    /// </summary>
    public void clear()
    {
        if (ad_script.instance != null)
        {
            ad_script.GetInstance().hiedBanner();
        }
        int curPassLevel = PlayerPrefs.GetInt("curPassLevel", 0);
        if (curPassLevel + 1 == cur_level)
        {
            PlayerPrefs.SetInt("curPassLevel", cur_level);
        }
    }
    #endregion

    public void heidAD()
    {
        ad_script.GetInstance().hiedBanner();
    }
    public void showHeidAD()
    {
        ad_script.GetInstance().showHiedBanner();
    }

    /// <summary>
    /// 加载sprite
    /// </summary>
    public Sprite loadUISprite(string path)
    {
        return Resources.Load(path, typeof(Sprite)) as Sprite;
    }
    public Sprite loadUISpriteByCruLevel(string name)
    {
        return Resources.Load(cur_level + "/" + name, typeof(Sprite)) as Sprite;
    }

    #region SD_HAS_PJ
    /// <summary>
    /// 获得是否屏蔽了我的应用
    /// </summary>
    public static bool GetPJState()
    {
        int state = PlayerPrefs.GetInt("hasPJ", 0);
        if (state == 1)
            return true;
        return false;
    }
    /// <summary>
    /// 购买广告
    /// </summary>
    public static void BuyAD()
    {
        GetInstance().showWaiting(30);
        PurchaseManager.GetInstance().Buyproduct("la_chen_ad");
    }
   
    /// <summary>
    /// 设置已经屏蔽我的应用
    /// </summary>
    public static void SetPJState()
    {
        PlayerPrefs.SetInt("hasPJ", 1);
    }
    #endregion
    #region 关卡是否解锁
    /// <summary>
    /// 通过这个方法获得该关卡是否解锁
    /// </summary>
    public static int GetLevelState(int level)
    {
        return PlayerPrefs.GetInt("levelUnlock" + level, 0);
    }
    /// <summary>
    /// 设置该关卡解锁
    /// </summary>
    public static void UnlockLevel(int level)
    {
        PlayerPrefs.SetInt("levelUnlock" + level, 1);
    }
    #endregion
    #region 提示相关 文字音效msg
    /// <summary> 指定关卡时候buy过所有提示 </summary> 
    public bool GetAllTips(int level)
    {
        int state = PlayerPrefs.GetInt("allTips" + level, 0);
        if (state == 1)
        {
            return true;
        }
        return false;
    }
    //////////////去掉广告
    public void RestoreAds()
    {
        PanelManager.GetInstance().closeWaiting();
        PlayerPrefs.SetInt("ads", 1);
        deleADS();
    }
    public void deleADS()
    {
        PanelManager.GetInstance().closeWaiting();
        ad_script.GetInstance().buyDeleAD();
    }
    /// <summary> 是否是第一次打开指定关卡 </summary> 
    public bool GetFristTips(int level)
    {
        int state;
        if (level == 1)
        {
            state = PlayerPrefs.GetInt("Tips1_" + level, 1);
        }
        else
        {
            state = PlayerPrefs.GetInt("Tips1_" + level, 0);
        }
        if (state == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary> 所有购买的提示 </summary> 
    public bool GetAllTip_allGame()
    {
        int state = PlayerPrefs.GetInt("allTip", 0);
        if (state == 1)//解锁
        {
            return true;
        }
        else
        {
            return false;

        }
    }

    public bool GetLevelTips(int level, int page)
    {
        int state = PlayerPrefs.GetInt("Tips" + page + "_" + level, 0);
        if (state == 1)
        {
            return true;
        }
        return false;
    }

    public void reqHelp()
    {
        if (cur_level == 1)
        {

            if (!homePanel.isOpen && GameManager.helpPanelOBJ == null)
            {
                GameManager.helpPanelOBJ = PanelManager.GetInstance().LoadOther("help/helpPanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
                return;
            }
            else
            {
                if (CanShowFirstTip())//可以显示第一个提示
                {
                    if (GameManager.helpPanelOBJ == null)
                    {
                        GameManager.helpPanelOBJ = PanelManager.GetInstance().LoadOther("help/helpPanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
                        return;
                    }
                }
                else//不可以显示第一个提示
                {
                    GameManager.helpPanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/LookVedioPanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
                    return;
                }
            }
        }

        if (GetAllTips(cur_level) || GetFristTips(cur_level) || GetAllTip_allGame())
        {
            if (GameManager.helpPanelOBJ == null)
            {
                GameManager.helpPanelOBJ = PanelManager.GetInstance().LoadOther("help/helpPanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
            }
            return;
        }
        if (getGoldCount() >= 5)
        {
            int curGold = getGoldCount() - 5;
            PlayerPrefs.SetInt("goldCount", curGold);
            addGold(curGold);
            PlayerPrefs.SetInt("Tips1_" + cur_level, 1);
            reqHelp();
        }
        else
        {
            showStore();
        }
    }
    public void reqHelp11()
    {
        if (GetAllTips(cur_level) || GetFristTips(cur_level))
        {
            if (GameManager.helpPanelOBJ == null)
            {
                GameManager.helpPanelOBJ = PanelManager.GetInstance().LoadOther("help/helpPanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
            }
            return;
        }
        if (getGoldCount() >= 5)
        {
            int curGold = getGoldCount() - 5;
            PlayerPrefs.SetInt("goldCount", curGold);
            addGold(curGold);
            PlayerPrefs.SetInt("Tips1_" + cur_level, 1);
            reqHelp();
        }
        else
        {
            buyHelp();
        }
    }


    public void showStore()
    {
        PanelManager.GetInstance().LoadOther("Prefabs/public/storePanel", GameObject.Find("Canvas_ui/Root").transform);
    }
	/// <summary> 购买商品 </summary> 
    public void BuyProduct(string productName)
    {
        GetInstance().showWaiting(30);
        PurchaseManager.GetInstance().Buyproduct(productName);
    }

    public void buyHelp()
    {
        GetInstance().showWaiting(30);
        PurchaseManager.GetInstance().Buyproduct("la_chen_lv" + cur_level);
    }
    public void buyAllHelp()
    {
        GetInstance().showWaiting(30);
        PurchaseManager.GetInstance().Buyproduct("la_chen_all");
    }
    public void Failed()
    {
        GetInstance().closeWaiting();
        closeWaiting_();
    }
    public void Buyhelp()
    {
        GetInstance().closeWaiting();
        reqHelp();
    }
    /// <summary>
    /// 钻石数量
    /// </summary>
    public int getGoldCount()
    {
        return PlayerPrefs.GetInt("goldCount", 3);
    }
    public void setGoldCount(int addCount)
    {
        int curGold = PlayerPrefs.GetInt("goldCount", 3);
        curGold = addCount + curGold;
        PlayerPrefs.SetInt("goldCount", curGold);
        addGold(getGoldCount());
        if (homePanel.instance != null)
        {
            homePanel.instance.upDataGold();
        }
    }
    public void addGold(int gold)
    {
        if (cur_level != 0 && gameSceneManager.instance != null)
        {
            GameObject.Find("Canvas_ui/Root/uiPanel/mask/root/Button_Gold/Text").GetComponent<Text>().text = "X" + GetInstance().getGoldCount();
        }
        PanelManager.GetInstance().closeWaiting();
    }
	/// <summary>等待关闭</summary>
    public void closeWaiting()
    {
        PanelManager.GetInstance().closeWaiting();
        closeWaiting_();
    }
	/// <summary>  显示等待界面 </summary> 
    public void showWaiting(int second)
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
            return;
        closeWaiting_();
        GameObject go = Resources.Load("Prefabs/public/waiting") as GameObject;
        go = Instantiate(go);

        if (gameSceneManager.instance == null)
            go.transform.SetParent(GameObject.Find("Canvas_scene").transform, false);
        else
            go.transform.SetParent(GameObject.Find("Canvas_ui/Root").transform, false);
        go.gameObject.SetActive(true);
        waitingPanel = go;
        if (second != 0)
{
            StartCoroutine(closeCoro(second));
        }
    }
	/// <summary>   关闭等待窗口</summary>
    public void closeWaiting_()
    {
        if (waitingPanel != null)
        {
            GameObject.Destroy(waitingPanel);
            waitingPanel = null;
        }
    }
    #endregion
	/// <summary> 得到剩余得步数 </summary> 
    public static int GetStep(int avatarType)
    {
        return PlayerPrefs.GetInt("step" + avatarType, 1);
    }
    public static void SetStep(int count, int avatarType)
    {
        PlayerPrefs.SetInt("step" + avatarType, count);
    }
    #region 红高达数量
    public static int GetHGD(int avatarType)
    {
        return PlayerPrefs.GetInt("hgd_" + avatarType, 0);
    }
    public static int addHGD(string objName, int avatarType)
    {
        int count = readItemData.getInfo(objName, avatarType);
        int cCount = GetHGD(avatarType);
        int totalCount = cCount + count;
        PlayerPrefs.SetInt("hgd_" + avatarType, totalCount);
        return totalCount;

    }


    public static bool GetDrank()
    {
        int state = PlayerPrefs.GetInt("Drank", 0);
        if (state == 0)
        {
            return false;
        }
        return true;
    }
    public static void SetDrank(int state)
    {
        PlayerPrefs.SetInt("Drank", state);
    }
    #endregion
    #region gold dele
	/// <summary> 扣除红高达 </summary>
    public static void DeleHGD(int count, int avatarType)
    {
        int cCount = GetHGD(avatarType);
        int totalCount = cCount - count;
        if (totalCount < 0)
        {
            totalCount = 0;
        }
        PlayerPrefs.SetInt("hgd_" + avatarType, totalCount);

    }
    #endregion

    #region 显示提示
	/// <summary> 显示提示 </summary> 
    public void showTip(int id)
    {
        if (tipPanelOBJ == null)
        {
            tipPanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/tipPanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
        }
        tipPanelOBJ.GetComponent<showTipPanel>().showTalk(id);
    }
    #endregion
    public void showMessage(string tatil, string message)
    {
        if (messageShowObj == null)
        {
            messageShowObj = PanelManager.GetInstance().LoadOther("Prefabs/public/messageBox", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
        }
        messageShowObj.GetComponent<messageShow>().showMessage(tatil, message);
    }
	/// <summary> 设置玩家通关 </summary> 
    public static void SetPassLevel(int level)
    {
        PlayerPrefs.SetInt("isPassLevel" + level, 1);
        PlayerPrefs.SetInt("isPassLevel_1" + level, 0);
    }
	/// <summary> 访问玩家闯关得情况 </summary> 
    public static bool GetPassLevel_1(int level)
    {
        int state = PlayerPrefs.GetInt("isPassLevel_1" + level, 0);
        if (state == 1)
        {
            return true;
        }
        return false;
    }
	/// <summary> 访问玩家闯关得情况 </summary> 
    public static bool GetPassLevel(int level)
    {
        int state = PlayerPrefs.GetInt("isPassLevel" + level, 0);
        if (state == 1)
        {
            return true;
        }
        return false;
    }
	/// <summary> 显示对话 </summary> 
    public void showTalk(int id, readMessagePanel.talkOverCallback CB = null)
    {

        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            if (CB != null)
                CB();
            return;

        }
        if (talkPanelOBJ != null)
        {
            talkPanelOBJ.GetComponent<readMessagePanel>().close();
            talkPanelOBJ = null;
        }
        talkPanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/talkPanel", GameObject.Find("Canvas_scene/PanelRoot").transform) as GameObject;
        talkPanelOBJ.GetComponent<readMessagePanel>().showTalk(id, CB);
    }
    /// <summary> 关闭 </summary> 
    IEnumerator closeCoro(int second)
    {
        yield return new WaitForSeconds(second);
        closeWaiting_();
    }
    public void goToPJ()
    {
        Application.OpenURL("market://details?id=com.example.game");

    }
    #region 商店
    public void moGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=example-developer");
    }
    #endregion

    #region 常量宏定义
    public const string payTipName_head = "LA_chen_lv";
    public const string UnlockName_head = "";
    #endregion
}
