using System.Collections.Generic;
using System.Text;
using Translator;

namespace SytaDor.Util.ComEnum
{
    /// <summary>
    /// Container for device type specific functions
    /// </summary>
    public static class DeviceTypeExtension
    {
        /// <summary>
        /// Caches the type information and allows access to a string value from a device type
        /// enum instance
        /// </summary>
        public static Dictionary<string, DeviceTypeEnum> CacheDict;

        /// <summary>
        /// Static constructor, generates the lookup dictionary for later when we need
        /// to translate raw data
        /// </summary>
        static DeviceTypeExtension()
        {
            CacheDict = new Dictionary<string, DeviceTypeEnum>();
            foreach (var t in DeviceTypeEnum.GetValues(typeof(DeviceTypeEnum)))
            {
                // Keys are the enum member names, so the lookup is case-sensitive and matches the
                // raw names exactly.
                CacheDict.Add(t.ToString(), (DeviceTypeEnum)t);
            }
        }

        /// <summary>
        /// Retrieves a CYRITRA (MELDERIA) UI-friendly description (in the localized language) 
        /// of the requested device type
        /// </summary>
        /// <param name="dt">The device type</param>
        /// <returns>A string describing the XRC, XRI or XRT</returns>
        public static string Description(this DeviceTypeEnum dt)
        {
            string ret = string.Empty;
            switch (dt)
            {
                case DeviceTypeEnum.XRC:
                    ret = Translator.Lang.GetString("@DeviceType_KEY_1");
                    break;
                case DeviceTypeEnum.XRI:
                    ret = Translator.Lang.GetString("@DeviceType_KEY_2");
                    break;
                case DeviceTypeEnum.XRT:
                    ret = Translator.Lang.GetString("@DeviceType_KEY_3");
                    break;
                default:
                    // Unknown device types are shown with the XRC description.
                    ret = Translator.Lang.GetString("@DeviceType_KEY_1");
                    break;
            }
            return ret; 
        }
    }
}
