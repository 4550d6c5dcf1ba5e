namespace SytaDor.Features.Flex
{
    /// <summary>
    /// This class is a FlexResult Wrapper for Server-side LicenseEntitlement objects
    /// </summary>
    public class FlexEntitlementAid : FlexResult
    {
        /// <summary>
        /// The Entitlement ID is used by the upgrade service on the server    
        /// </summary>
        public string ActivationId { get; set; }

        /// <summary>
        /// Total Number of entitlements which must have been purchased in order to exceed QuantityAvailable
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// Number of this entitlement left
        /// </summary>
        public int QuantityAvailable { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public FlexEntitlementAid()
            : base()
        {
        }
    }
}
