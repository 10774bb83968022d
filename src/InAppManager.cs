/*
 * Sets up Google Play in-app billing through the Prime31 IAP wrapper for four coin-pack SKUs and
 * starts a purchase by pack index. It also records in PlayerPrefs whether consuming the last
 * purchased SKU failed, so the consumption can be retried later. Start must run before any
 * purchase because it fills PayloadSkus.
 */
using UnityEngine;
using Prime31;

public class InAppManager : MonoBehaviour
{
    private string[] PayloadSkus;
    /// <summary>
    /// Set by PurchaseCoinsPack, and the consume events write their flag under this key, so they
    /// always apply to the most recently started purchase.
    /// </summary>
    private string currentPayloadSku;
    private bool _restorePurchase;

    [SerializeField]
    private GameObject[] _localCurrency;

    // Use this for initialization
    void Start()
    {
        PayloadSkus = new string[] {
            "com.welvedor.pack1",
            "com.welvedor.pack2",
            "com.welvedor.pack3",
            "com.welvedor.pack4"
        };

        IAP.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");

        RequestProductData();
    }

    //-------------------------------------- Event......
    void OnEnable()
    {
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    void OnDisable()
    {
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        // "false" clears the retry flag for this SKU, and the failure handler below stores "true".
        PlayerPrefs.SetString(currentPayloadSku, "false");
    }

    void consumePurchaseFailedEvent(string error)
    {
        PlayerPrefs.SetString(currentPayloadSku, "true");
    }

    //For Sku Requets......
    private void RequestProductData()
    {
        IAP.requestProductData(PayloadSkus, PayloadSkus, productList =>
       {
           for (int i = 0; i < productList.Count; i++)
           {
               Debug.Log(productList[i].productId);
           }


       });
    }

    public void ResroreProductData()
    {
        IAP.restoreCompletedTransactions(productId =>
        {

        });
    }



    //To ConsumeFailedTransactions If it Not Then 
    public void ConsumeFailedTransactions()
    {
        // Retries consumption for each SKU whose flag is "true"; SKUs that were never flagged read
        // as an empty string and are skipped.
        for (int i = 0; i < PayloadSkus.Length; i++)
        {
            if (PlayerPrefs.GetString(PayloadSkus[i]) == "true")
            {
                GoogleIAB.consumeProduct(PayloadSkus[i]);
            }
        }
    }

    //To Purchase........................
    public void PurchaseCoinsPack(int productId)
    {
        // productId is an index into PayloadSkus and is valid from 0 to 3; for example, 2 selects
        // the third pack.
        currentPayloadSku = PayloadSkus[productId];
        Debug.Log(currentPayloadSku);
        IAP.purchaseConsumableProduct(currentPayloadSku, (didSucceed, error) =>
        {
        });
    }
}
