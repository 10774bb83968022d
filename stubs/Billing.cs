// Stand-in for the billing plugin (namespace Prime31: IAP and Google Play billing). Nothing is
// ever paid: purchases fail, restores find nothing, and a SKU counts as bought only after a
// test's own call to GoogleIAB.markBoughtForTest.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    /// <summary>A product that requestProductData hands back.</summary>
    public class IAPProduct
    {
        public string productId;

        public override string ToString()
        {
            return "IAPProduct productId: " + productId;
        }
    }

    public class GooglePurchase
    {
        public string productId;

        public override string ToString()
        {
            return "GooglePurchase productId: " + productId;
        }
    }

    public static class IAP
    {
        public static void init(string androidPublicKey)
        {
            Debug.Log("IAP: init");
        }

        /// <summary>Calls back at once with one product per requested Android SKU.</summary>
        public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
        {
            var products = new List<IAPProduct>();
            foreach (string sku in androidSkus)
            {
                products.Add(new IAPProduct { productId = sku });
            }
            completionHandler?.Invoke(products);
        }

        /// <summary>Calls back at once with (false, error text): nothing is paid here.</summary>
        public static void purchaseConsumableProduct(string productId, Action<bool, string> completionHandler)
        {
            Debug.Log("IAP: purchase of " + productId + " not made: no payment here");
            completionHandler?.Invoke(false, "purchase of " + productId + " failed: no billing service");
        }

        /// <summary>Restores nothing: the handler (called once per restored product) is never called.</summary>
        public static void restoreCompletedTransactions(Action<string> completionHandler)
        {
            Debug.Log("IAP: no purchases to restore");
        }
    }

    public static class GoogleIABManager
    {
        public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void RaiseConsumePurchaseSucceeded(GooglePurchase purchase)
        {
            consumePurchaseSucceededEvent?.Invoke(purchase);
        }

        internal static void RaiseConsumePurchaseFailed(string error)
        {
            consumePurchaseFailedEvent?.Invoke(error);
        }
    }

    public static class GoogleIAB
    {
        static readonly HashSet<string> bought = new HashSet<string>();

        /// <summary>For tests only: marks the SKU as bought, so the next consumeProduct of it succeeds.</summary>
        public static void markBoughtForTest(string sku)
        {
            bought.Add(sku);
        }

        /// <summary>Consumes a bought SKU (consumePurchaseSucceededEvent); otherwise consumePurchaseFailedEvent.</summary>
        public static void consumeProduct(string sku)
        {
            if (bought.Remove(sku))
            {
                Debug.Log("GoogleIAB: consumed " + sku);
                GoogleIABManager.RaiseConsumePurchaseSucceeded(new GooglePurchase { productId = sku });
            }
            else
            {
                Debug.Log("GoogleIAB: cannot consume " + sku + ": not bought");
                GoogleIABManager.RaiseConsumePurchaseFailed("cannot consume " + sku + ": not bought");
            }
        }
    }
}
