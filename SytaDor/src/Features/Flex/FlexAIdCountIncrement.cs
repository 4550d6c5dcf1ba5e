/*
 * Carries a feature key, an activation ID and an amount to add.
 */
namespace SytaDor.Features.Flex {
    public class FlexAIdCountIncrement {
        public MelderiaFeatureKey Key { get; set; }
        public string ActivationId { get; set; }
        public int AmountToIncrement { get; set; }
    }
}
