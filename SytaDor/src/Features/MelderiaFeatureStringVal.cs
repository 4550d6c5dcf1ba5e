/*
 * Abstract intermediate feature type; declares only a protected constructor.
 */
namespace SytaDor.Features {
    public abstract class MelderiaFeatureStringVal : MelderiaFeature {
        protected MelderiaFeatureStringVal() { }
    }
}
