// Stand-in for Unity IAP: an IAPButton asks the store stand-in, which answers unpaid (PaymentDeclined);
// only a test's own call to Store.AcceptNextPurchase makes it accept one purchase.
using UnityEngine.UI;

namespace UnityEngine.Purchasing
{
    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public class Product
    {
        public string id;
    }

    public static class Store
    {
        static bool acceptNext;

        public static void AcceptNextPurchase() => acceptNext = true;

        internal static bool Buy()
        {
            bool paid = acceptNext;
            acceptNext = false;
            return paid;
        }
    }

    public class IAPButton : MonoBehaviour
    {
        public string productId;
        public UnityEvent<Product> onPurchaseComplete = new UnityEvent<Product>();
        public UnityEvent<Product, PurchaseFailureReason> onPurchaseFailed = new UnityEvent<Product, PurchaseFailureReason>();

        void Awake() => GetComponent<Button>().onClick.AddListener(Purchase);

        void Purchase()
        {
            Product product = new Product { id = productId };
            if (Store.Buy()) onPurchaseComplete.Invoke(product);
            else onPurchaseFailed.Invoke(product, PurchaseFailureReason.PaymentDeclined);
        }
    }
}
