using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Banner and interstitial ads; nothing shows once the ads are bought off (PlayerPrefs "ads" 1).
/// </summary>
public class ad_script : MonoBehaviour
{
    public static ad_script instance;

    public static ad_script GetInstance()
    {
        if (instance == null)
        {
            GameObject singleton = new GameObject();
            singleton.name = "ad_script";
            instance = singleton.AddComponent(typeof(ad_script)) as ad_script;
        }
        return instance;
    }

    private bool adsRemoved()
    {
        return PlayerPrefs.GetInt("ads", 0) == 1;
    }

    public void showHiedBanner()
    {
        if (!adsRemoved())
            Advertisement.Banner.Show("banner");
    }

    public void hiedBanner()
    {
        Advertisement.Banner.Hide();
    }

    public void RequestInter()
    {
        if (!adsRemoved())
            Advertisement.Load("video");
    }

    public void showInter()
    {
        if (!adsRemoved())
            Advertisement.Show("video");
    }

    public void buyDeleAD()
    {
        hiedBanner();
    }
}
