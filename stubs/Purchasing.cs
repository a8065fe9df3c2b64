// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service that can't be had here. The
// store initializes with the products it is given and answers every purchase unpaid (failed);
// only a test's own call to PayNextPurchase makes the next purchase of a known product pay.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public interface IStoreListener
    {
        void OnInitialized();
        void ProcessPurchase(string productId);
        void OnPurchaseFailed(string productId);
    }

    public static class UnityPurchasing
    {
        static IStoreListener listener;
        static List<string> products;
        static bool payNext;

        public static void Initialize(IStoreListener storeListener, List<string> productIds)
        {
            listener = storeListener;
            products = productIds;
            listener.OnInitialized();
        }

        public static void InitiatePurchase(string productId)
        {
            bool paid = payNext && products.Contains(productId);
            payNext = false;
            if (paid)
                listener.ProcessPurchase(productId);
            else
                listener.OnPurchaseFailed(productId);
        }

        /// <summary> For tests only. </summary>
        public static void PayNextPurchase() => payNext = true;
    }
}
