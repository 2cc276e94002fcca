// Stand-in for the app store's billing service that InAppManager buys from. It answers unpaid;
// only a test's own call to MarkPaid makes a product paid.
using System.Collections.Generic;
using UnityEngine;

namespace Billing
{
    public static class BillingStore
    {
        static readonly HashSet<string> paid = new HashSet<string>();

        public static bool Purchase(string sku)
        {
            bool isPaid = paid.Contains(sku);
            Debug.Log("Billing: " + sku + (isPaid ? " paid" : " unpaid"));
            return isPaid;
        }

        /// <summary>Test only: the product counts as paid.</summary>
        public static void MarkPaid(string sku)
        {
            paid.Add(sku);
        }

        internal static void Reset()
        {
            paid.Clear();
        }
    }
}
