// STAND-IN for the licensing client library (MSI data types and the licensing manager) that the
// program's maker ships separately and that cannot be had here. It holds only the members the
// program uses, and it never grants anything: every query answers CLL_NO_LICENSE_AVAILABLE with
// no features and no entitlements.
using System.Collections.Generic;

namespace MSI
{
    public enum CllCode
    {
        CLL_SUCCESS,
        CLL_ERROR,
        CLL_NO_LICENSE_AVAILABLE,
        CLL_DEVICEID_MISMATCH,
        CLL_SERVER_CONNECTION_ERROR,
        CLL_SERVER_RESPONSE_ERROR,
        CLL_SERVER_REQUEST_ERROR,
        CLL_SERVER_TIMEOUT,
        CLL_SERVER_UNAVAILABLE,
        CLL_SERVER_INVALID_DATA,
        CLL_SERVER_AUTHENTICATION_ERROR,
        CLL_SERVER_INTERNAL_ERROR
    }

    public class ProductInfo
    {
        public string productName;
        public string productVersion;
    }

    public class LineItem
    {
        public List<ProductInfo> productInfoList = new List<ProductInfo>();
        public string activationId;
        public int totalCount;
        public int availableCount;
    }

    public class EntitlementResponse
    {
        public List<LineItem> lineItemList = new List<LineItem>();
    }

    public class FeatureInfoCount
    {
        public string featureName;
        public string featureVersion;
        public int featureCount;
    }

    public class FeatureProperties
    {
        public FeatureInfoCount featureInfoCount = new FeatureInfoCount();
        public string vendorString = "";
    }
}

namespace CLRCommonClientLicensingManager.ClrCommonClientLicensingManager
{
    using MSI;

    /// <summary>
    /// The licensing client: asks the licence server what a device is entitled to. This stand-in
    /// always refuses.
    /// </summary>
    public class CllManager
    {
        public CllCode QueryDeviceFeatures(string deviceId, out ICollection<FeatureProperties> features)
        {
            features = new List<FeatureProperties>();
            return CllCode.CLL_NO_LICENSE_AVAILABLE;
        }
    }
}
