/*
 * A count feature whose key is fixed to XrcNumOfFgpsChannels by the constructor.
 */
namespace SytaDor.Features.Properties
{
    public class MelderiaFeatureXrcFgpsChannels : MelderiaFeatureQuantityVal
    {
        public MelderiaFeatureXrcFgpsChannels()
        {
            Key = MelderiaFeatureKey.XrcNumOfFgpsChannels;
        }
    }
}
