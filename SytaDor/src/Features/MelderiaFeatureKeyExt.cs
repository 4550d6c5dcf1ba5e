/*
 * Extension methods that map a feature key to the names used for it in different places: the
 * controller's key name, localized display text, product and feature names with their version, the
 * largest allowed value, and the bundle size. Every method is a switch on the key; a key not
 * listed gets an empty string, 0, or 1 for the bundle size.
 */
using System;
using System.Text;

namespace SytaDor.Features
{
    public static class MelderiaFeatureKeyExt
    {
        /// <summary>
        /// XrcXrtMoxaSerialNumber has a name here but none in the display, product or feature name
        /// methods.
        /// </summary>
        public static string MelderiaKeyName(this MelderiaFeatureKey key)
        {
            var name = string.Empty;

            switch (key)
            {
                case MelderiaFeatureKey.XrcXrtMoxaSerialNumber:
                    name =  "SerialNo";
                    break;
                case MelderiaFeatureKey.XrcMultisite:
                    name = "NetworkEnabled";
                    break;
                case MelderiaFeatureKey.XrtMaxNumOfTalkpaths:
                    name = "NumTalkPaths";
                    break;
                case MelderiaFeatureKey.XrcNumOfFgpsChannels:
                    name = "NumFastGpsChannels";
                    break;
            }

            return name;
        }

        /// <summary>
        /// For Unsupported this returns MelderiaKeyName, which is empty, so the result is empty for that
        /// key and for any key that is not listed.
        /// </summary>
        public static string DisplayDescription(this MelderiaFeatureKey key)
        {
            var name = string.Empty;

            switch (key)
            {
                case MelderiaFeatureKey.XrcMultisite:
                    name = Translator.Lang.GetString("@MelderiaFeaturePropertyKey_NetworkingEnabled");
                    break;
                case MelderiaFeatureKey.XrtMaxNumOfTalkpaths:
                    name = Translator.Lang.GetString("@MelderiaFeaturePropertyKey_NumTalkPathsEnabled");
                    break;
                case MelderiaFeatureKey.XrcNumOfFgpsChannels:
                    name = Translator.Lang.GetString("@MelderiaFeaturePropertyKey_NumFastGpsChannels");
                    break;
                case MelderiaFeatureKey.Unsupported:
                    name = key.MelderiaKeyName();
                    break;
            }

            // Formatting with "{0}" returns the name unchanged.
            return string.Format("{0}", name); 
        }

        public static string FlexProductKeyName(this MelderiaFeatureKey key)
        {
            var name = string.Empty;

            switch (key)
            {
                case MelderiaFeatureKey.XrcMultisite:
                    name = "Single to Multisite Upgrade";
                    break;
                case MelderiaFeatureKey.XrtMaxNumOfTalkpaths:
                    name = "Talk Path 10-pack";
                    break;
                case MelderiaFeatureKey.XrcNumOfFgpsChannels:
                    name = "Fast GPS Channel";
                    break;
            }

            return name;
        }

        public static string FlexFeatureKeyName(this MelderiaFeatureKey key)
        {
            var name = string.Empty;

            switch (key)
            {
                case MelderiaFeatureKey.XrcMultisite:
                    name = "pcr_xrc_multisite_upg_license";
                    break;
                case MelderiaFeatureKey.XrtMaxNumOfTalkpaths:
                    name = "pcr_xrt_talkpaths";
                    break;
                case MelderiaFeatureKey.XrcNumOfFgpsChannels:
                    name = "pcr_xrc_fastgps";
                    break;
            }

            return name;
        }

        public static string FlexFeatureVersion(this MelderiaFeatureKey key)
        {
            var name = string.Empty;

            switch (key)
            {
                case MelderiaFeatureKey.XrcMultisite:
                case MelderiaFeatureKey.XrtMaxNumOfTalkpaths:
                case MelderiaFeatureKey.XrcNumOfFgpsChannels:
                    name = "1.0";
                    break;
            }

            return name;
        }

        /// <summary>
        /// Multisite is an on/off feature with maximum 1 and fast GPS channels allow 28; the talk
        /// path limit depends on the hardware platform.
        /// </summary>
        public static int GetFeatureMaxVal(this MelderiaFeatureKey key, CyritraMelderiaInfoResp.HwPlatformType hwPlatform)
        {
            int val = 0;

            switch (key)
            {
                case MelderiaFeatureKey.XrcMultisite:
                    val = 1;
                    break;
                case MelderiaFeatureKey.XrtMaxNumOfTalkpaths:
                // DA_682 allows 100 and DA_685 allows 750 talk paths; any other platform leaves
                // the value at 0.
                switch (hwPlatform)
                        {
                            case CyritraMelderiaInfoResp.HwPlatformType.DA_682:
                                val = 100;
                                break;
                            case CyritraMelderiaInfoResp.HwPlatformType.DA_685:
                                val = 750;
                                break;
                        }
                    break;
                case MelderiaFeatureKey.XrcNumOfFgpsChannels:
                    val = 28;
                    break;
            }

            return val;
        }

        /// <summary>
        /// Talk paths are counted in packs of 10; every other key counts singly.
        /// </summary>
        public static int GetBundleSize(this MelderiaFeatureKey key)
        {
            var num = 1;

            switch (key)
            {
                case MelderiaFeatureKey.XrtMaxNumOfTalkpaths:
                    num = 10;
                    break;
            }

            return num;
        }
    }
}
