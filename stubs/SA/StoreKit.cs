// Stand-in for the iPhone billing plug-in (StoreKit, SA.*): a store that loads the products it is
// given and answers every purchase unpaid. Only a test's own call may make a purchase go through.
using System;
using System.Collections.Generic;
using SA.Common.Models;
using SA.Common.Pattern;

namespace SA.Common.Pattern
{
    public abstract class Singleton<T> where T : class, new()
    {
        private static T instance;

        public static T Instance => instance ??= new T();
    }
}

namespace SA.Common.Models
{
    public class Error
    {
        public Error(int code, string message)
        {
            Code = code;
            Message = message;
        }

        public int Code { get; }
        public string Message { get; }
    }

    public class Result
    {
        /// <summary>Made by the store alone, so no script can hand the game an answer.</summary>
        internal Result()
        {
        }

        public Error Error { get; set; }
        public bool IsSucceeded => Error == null;
    }
}

namespace SA.IOSNative.StoreKit
{
    public enum PurchaseState
    {
        Purchased,
        Restored,
        Deffered,
        Failed,
    }

    public class Product
    {
        public string Id { get; set; }
        public bool IsAvailable { get; set; }
    }

    public class PurchaseResult : Result
    {
        internal PurchaseResult()
        {
        }

        public PurchaseState State { get; set; }
        public string ProductIdentifier { get; set; }
    }

    public class RestoreResult : Result
    {
        internal RestoreResult()
        {
        }
    }

    public class VerificationResponse
    {
        internal VerificationResponse()
        {
        }

        public int Status { get; set; }
    }

    public class PaymentManager : Singleton<PaymentManager>
    {
        /// <summary>Set by a test alone: the next purchases are paid.</summary>
        internal static bool Paid;

        public static event Action<VerificationResponse> OnVerificationComplete;
        public static event Action<Result> OnStoreKitInitComplete;
        public static event Action<PurchaseResult> OnTransactionComplete;
        public static event Action<RestoreResult> OnRestoreComplete;

        public List<Product> Products { get; } = new List<Product>();

        public bool IsStoreLoaded { get; private set; }

        public void AddProductId(string productId)
        {
            Products.Add(new Product { Id = productId });
        }

        /// <summary>Makes the registered products available and reports the store loaded.</summary>
        public void LoadStore(bool forceLoad)
        {
            Products.ForEach(product => product.IsAvailable = true);
            IsStoreLoaded = true;
            OnStoreKitInitComplete?.Invoke(new Result());
        }

        public void BuyProduct(string productId)
        {
            var result = new PurchaseResult { ProductIdentifier = productId, State = PurchaseState.Failed };
            if (!Products.Exists(product => product.Id == productId && product.IsAvailable))
            {
                result.Error = new Error(0, "Product not available: " + productId);
            }
            else if (!Paid)
            {
                result.Error = new Error(2, "Payment not made");
            }
            else
            {
                result.State = PurchaseState.Purchased;
            }
            OnTransactionComplete?.Invoke(result);
        }
    }
}
