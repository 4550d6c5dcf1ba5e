namespace SytaDor.Features.Flex
{
    /// <summary>
    /// A feature count that the licensing service holds for a device.
    /// </summary>
    public class FlexDeviceFeature : FlexResult
    {
        public string ActivationId { get; set; }
        public int FeatureCount { get; set; }
    }
}
