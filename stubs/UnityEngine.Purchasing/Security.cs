// Stand-in for Unity IAP's receipt validation (UnityEngine.Purchasing.Security) and for the key classes
// GooglePlayTangle and AppleTangle that Unity's obfuscation window generates. The validator accepts only
// receipts the stand-in store issued and throws IAPSecurityException for any other. The keys are
// placeholders; there is no key material and no check of them.
using System;

namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt
    {
        string productID { get; }
        DateTime purchaseDate { get; }
        string transactionID { get; }
    }

    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message) { }
    }

    public class CrossPlatformValidator
    {
        sealed class Receipt : IPurchaseReceipt
        {
            public string productID { get; set; }
            public DateTime purchaseDate { get; set; }
            public string transactionID { get; set; }
        }

        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }

        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            if (unityIAPReceipt == null || !StandInStore.issued.TryGetValue(unityIAPReceipt, out var r))
                throw new IAPSecurityException("The receipt was not issued by the store.");
            return new IPurchaseReceipt[] { new Receipt { productID = r.productId, purchaseDate = r.date, transactionID = r.transactionId } };
        }
    }

    public static class GooglePlayTangle
    {
        public static byte[] Data() => new byte[] { 0x73, 0x74, 0x61, 0x6e, 0x64, 0x2d, 0x69, 0x6e };
    }

    public static class AppleTangle
    {
        public static byte[] Data() => new byte[] { 0x73, 0x74, 0x61, 0x6e, 0x64, 0x2d, 0x69, 0x6e };
    }
}
