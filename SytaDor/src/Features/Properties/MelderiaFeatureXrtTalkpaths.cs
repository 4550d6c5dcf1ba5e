/*
 * A count feature whose key the constructor sets to XrtMaxNumOfTalkpaths.
 */
namespace SytaDor.Features.Properties
{
    public class MelderiaFeatureXrtTalkpaths : MelderiaFeatureQuantityVal
    {
        public MelderiaFeatureXrtTalkpaths()
        {
            Key = MelderiaFeatureKey.XrtMaxNumOfTalkpaths;
        }
    }
}
