using System;
using System.Text;

namespace SytaDor.Features.Flex
{
    /// <summary>
    /// This is the base class for all Flex API Result objects
    /// </summary>
    public abstract class FlexResult
    {
        /// <summary>
        /// This is the feature key name describing a feature it can alter
        /// on the MELDERIA radios
        /// </summary>
        public MelderiaFeatureKey Key { get; set; }

        /// <summary>
        /// Used for UI display, whilst still maintaining the Repeater Diagnostics feature
        /// key name.  Translates the repeater diagnostics key name into the license description
        /// used by the customer service entitlements server
        /// </summary>
        public string FeatureDisplayName
        {
            get
            {
                // Filter out TalkPath
                string featDescr = Key.DisplayDescription();
                // Talkpath licenses are shown under the ten-pack name instead of the key's own
                // description.
                if (Key == MelderiaFeatureKey.XrtMaxNumOfTalkpaths)
                {
                    featDescr = Translator.Lang.GetString("@MelderiaFeaturePropertyKey_TalkPath10Pack");
                }          

                return featDescr;
            }
        }

        /// <summary>
        /// Takes the intrinsic Feature MELDERIA Key name and converts this to a Flexera-specific 
        /// feature name
        /// </summary>
        public string FeatureFlexKey
        {
            // The feature name used by the entitlement service is derived from the key, so
            // changing Key changes this value as well.
            get { return this.Key.FlexFeatureKeyName(); }
        }

        /// <summary>
        /// The MELDERIA key name associated with the FlexResult specialization object
        /// </summary>
        public string FeatureMelderiaKey
        {
            get { return this.Key.MelderiaKeyName(); }
        }

        /// <summary>
        /// Protected Constructor
        /// </summary>
        protected FlexResult()
        {
        }

        /// <summary>
        /// Version number of the selected feature
        /// </summary>
        public string Version { get; set; }

    }
}
