using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Purchasing;

/// <summary>
/// The store: "la_chen_ad" removes ads, "la_chen_all" unlocks every hint, "la_chen_lv"+N the
/// hints of level N.
/// </summary>
public class PurchaseManager : IStoreListener
{
    private static PurchaseManager instance;

    public static PurchaseManager GetInstance()
    {
        if (instance == null)
        {
            instance = new PurchaseManager();
            List<string> products = new List<string> { "la_chen_ad", "la_chen_all" };
            for (int level = 1; level <= GameManager.Max_level; level++)
            {
                products.Add("la_chen_lv" + level);
            }
            UnityPurchasing.Initialize(instance, products);
        }
        return instance;
    }

    public void OnInitialized()
    {
        GameManager.storeInitOk = true;
    }

    public void Buyproduct(string productId)
    {
        if (!GameManager.storeInitOk)
        {
            GameManager.GetInstance().Failed();
            return;
        }
        UnityPurchasing.InitiatePurchase(productId);
    }

    public void ProcessPurchase(string productId)
    {
        if (productId == "la_chen_ad")
        {
            GameManager.GetInstance().RestoreAds();
        }
        else if (productId == "la_chen_all")
        {
            PlayerPrefs.SetInt("allTip", 1);
            GameManager.GetInstance().Buyhelp();
        }
        else if (productId.StartsWith("la_chen_lv"))
        {
            PlayerPrefs.SetInt("allTips" + productId.Substring("la_chen_lv".Length), 1);
            GameManager.GetInstance().Buyhelp();
        }
    }

    public void OnPurchaseFailed(string productId)
    {
        GameManager.GetInstance().Failed();
    }
}
