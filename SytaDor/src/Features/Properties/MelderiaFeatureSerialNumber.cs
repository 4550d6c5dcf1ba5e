/*
 * Feature type whose constructor presets Key to the serial-number key.
 */
namespace SytaDor.Features.Properties {
    public class MelderiaFeatureSerialNumber : MelderiaFeatureStringVal {
        public MelderiaFeatureSerialNumber() {
            Key = MelderiaFeatureKey.XrcXrtMoxaSerialNumber;
        }
    }
}
