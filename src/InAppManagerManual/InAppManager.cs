using UnityEngine;

namespace InAppManagerManual
{
    /// <summary>
    /// Buys products from the store and reports each answer to itemPurchasedCallBack.
    /// </summary>
    public class InAppManager : Singleton<InAppManager>
    {
        public delegate void ItemPurchased(bool isPurchased, string sku);
        public static event ItemPurchased itemPurchasedCallBack;

        public void PurchaseProduct(string sku)
        {
            bool isPurchased = Billing.BillingStore.Purchase(sku);
            if (itemPurchasedCallBack != null)
            {
                itemPurchasedCallBack(isPurchased, sku);
            }
        }
    }
}
