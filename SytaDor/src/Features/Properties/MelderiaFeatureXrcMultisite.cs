/*
 * Boolean feature whose constructor sets its Key to XrcMultisite.
 */
namespace SytaDor.Features.Properties
{
    public class MelderiaFeatureXrcMultisite : MelderiaFeatureBoolVal
    {
        public MelderiaFeatureXrcMultisite()
            : base()
        {
            this.Key = MelderiaFeatureKey.XrcMultisite;
        }
    }
}
