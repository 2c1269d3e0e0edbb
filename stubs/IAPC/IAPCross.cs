// Stand-in for the Android billing plug-in (IAPCross, IAPC.*): a store that connects at once and
// answers every purchase unpaid. Only a test's own call may make a purchase go through; then the
// purchase is owned until it is consumed.
using System.Collections.Generic;
using System.Linq;
using IAPC.Android.Util;

namespace IAPC.Android.Util
{
    public class IAPCrossResult
    {
        public IAPCrossResult(bool isSuccess, string message)
        {
            IsSuccess = isSuccess;
            Message = message;
        }

        public bool IsSuccess { get; }
        public string Message { get; }
    }

    public class Purchase
    {
        public string ProductId { get; set; }
    }

    public class SkuDetail
    {
        public string ProductId { get; set; }
    }
}

namespace IAPC.Android.Core
{
    public class IAPCross
    {
        public enum FakeResults
        {
            SUCCESS,
            FAILED,
        }

        public delegate void OnConnectCompleteDel(IAPCrossResult result);
        public delegate void OnInventoryLoadCompleteDel(IAPCrossResult result, List<Purchase> purchases, List<SkuDetail> products);
        public delegate void OnPurchaseCompleteDel(IAPCrossResult result, Purchase purchase);
        public delegate void OnConsumeCompleteDel(IAPCrossResult result, Purchase purchase);

        private static IAPCross instance = new IAPCross();

        /// <summary>Set by a test alone: the next purchases are paid.</summary>
        internal static bool Paid;

        private List<SkuDetail> products = new List<SkuDetail>();
        private readonly List<Purchase> owned = new List<Purchase>();

        public static IAPCross Instance => instance;

        public event OnConnectCompleteDel OnConnectCompleteEvent;
        public event OnInventoryLoadCompleteDel OnInventoryLoadCompleteEvent;
        public event OnPurchaseCompleteDel OnPurchaseCompleteEvent;
        public event OnConsumeCompleteDel OnConsumeCompleteEvent;

        public bool IsDebugEnable { get; set; }

        /// <summary>Kept for the editor; this is no editor, so it changes nothing.</summary>
        public FakeResults FakeResultInEditor { get; set; }

        public bool IsConnected { get; private set; }

        public bool IsConnectInProgress { get; private set; }

        public void Connect(string[] productIds, string publicKey)
        {
            products = productIds.Select(id => new SkuDetail { ProductId = id }).ToList();
            IsConnected = true;
            OnConnectCompleteEvent?.Invoke(Log("Connect", new IAPCrossResult(true, "Connected")));
        }

        /// <summary>Reports the purchases owned and not yet consumed.</summary>
        public void LoadInventory()
        {
            OnInventoryLoadCompleteEvent?.Invoke(Log("LoadInventory", new IAPCrossResult(IsConnected, IsConnected ? owned.Count + " purchases owned" : "Not connected")), owned.ToList(), products.ToList());
        }

        public void Purchase(string productId, string payload)
        {
            var purchase = new Purchase { ProductId = productId };
            var result = !IsConnected ? new IAPCrossResult(false, "Not connected")
                : !products.Exists(product => product.ProductId == productId) ? new IAPCrossResult(false, "Unknown product " + productId)
                : !Paid ? new IAPCrossResult(false, "Payment not made")
                : new IAPCrossResult(true, "Purchased");
            if (result.IsSuccess)
            {
                owned.Add(purchase);
            }
            OnPurchaseCompleteEvent?.Invoke(Log("Purchase " + productId, result), purchase);
        }

        /// <summary>Uses up an owned purchase; one that is not owned cannot be consumed.</summary>
        public void Consume(string productId)
        {
            var purchase = owned.FirstOrDefault(item => item.ProductId == productId);
            owned.Remove(purchase);
            OnConsumeCompleteEvent?.Invoke(Log("Consume " + productId, new IAPCrossResult(purchase != null, purchase != null ? "Consumed" : "Not owned")), purchase ?? new Purchase { ProductId = productId });
        }

        /// <summary>With debug on, each answer is printed.</summary>
        private IAPCrossResult Log(string call, IAPCrossResult result)
        {
            if (IsDebugEnable)
            {
                System.Console.WriteLine("IAPCross " + call + ": " + result.Message);
            }
            return result;
        }

        public void Dispose()
        {
            IsConnected = false;
        }
    }
}
