/*
 * Holds the shared limits and firmware thresholds for controller configuration. Firmware versions
 * are packed into one 64-bit number, so the lookup methods compare a device's version against the
 * MINIMUM_VERSION constants to pick site-count and site-number limits. These include the limits
 * for XRC and XRI firmware. The class also holds reset flags, port and count bounds, timeouts and
 * two static log paths. It keeps no per-instance state.
 */
using System;
using System.Timers;

using System.Runtime.CompilerServices;

using SytaDor.Util;
using System.ServiceModel.Description;
using CLRCommonClientLicensingManager;
using System.Security.Cryptography;

/// <summary>
///  Network Configuration Utility configuration xrt
/// </summary>
namespace SytaDor.Util
{
    /// <summary>
    /// All members are constants or statics, so callers use the class name and the constructor
    /// creates nothing of use.
    /// </summary>
    public class CommonConfig
    {
        public enum SORT_TYPE { SORT_STRING = 0, SORT_NUMBER = 1 }

        /// <summary>
        /// The reset values are distinct powers of two, so they can be OR'd into one mask:
        /// RESET_CONFIGURATION | RESET_IP gives 5.
        /// </summary>
        public const int RESET_CONFIGURATION = 1;               // 0x00000001
        public const int RESET_MULTISITE_TABLE = 2;             // 0x00000002
        public const int RESET_IP = 4;                          // 0x00000004

        /// <summary>
        /// These thresholds are compared numerically against a device's packed version, so a larger
        /// constant always means newer firmware.
        /// </summary>
        public const long MINIMUM_VERISON_SUPPORTING_11_FEATURES = 0x0000010100000000;   /* 1.1.xxxx.xxxx */
        public const long MINIMUM_VERISON_SUPPORTING_12_FEATURES = 0x0000010200000000;   /* 1.2.xxxx.xxxx */
        public const long MINIMUM_VERSION_SUPPORTING_13_FEATURES = 0x0000010300000000;   /* 1.3.xxxx.xxxx */
        public const long MINIMUM_VERSION_SUPPORTING_14_FEATURES = 0x0000010400000000;   /* 1.4.xxxx.xxxx */  
        public const long MINIMUM_VERSION_SUPPORTING_15_FEATURES = 0x00000105000000FC;   /* 1.5.xxxx.xxxx */
        public const long MINIMUM_VERSION_SUPPORTING_16_FEATURES = 0x0000010600000227;
        public const long MINIMUM_VERSION_SUPPORTING_FAST_GPS    = 0x000001060000022A;
        public const long MINIMUM_VERSION_SUPPORTING_FIRMWARE_UPGRADE_ACK = 0x00000103110100C7;
        public const long MINIMUM_VERSION_SUPPORTING_MULTISITE_ONE_SEND = 0x00000103120000C8;
        public const long MINIMUM_VERSION_SUPPORTING_VERSION_1_EVENT_LOGS =  0x00000103130000C9;
        public const long MINIMUM_VERSION_SUPPORTING_NEW_SITESTATUS_MSG = 0x00000104020000E2;
        public const long MINIMUM_VERSION_SUPPORTING_NEW_DATE_TIME_MSG = 0x00000104020000E7;        /* 1.4.xxxx.xxxx */
        public const long MINIMUM_VERSION_SUPPORTING_OS_VERSION = 0x00000104180000FBL;
        public const long MINIMUM_VERSION_SUPPORTING_VARIABLE_BLOCK_SIZES = 0x00000104180001FEL;
        /// <summary>
        /// The upload block size for a controller that takes variable block sizes (the others take
        /// MelderiaFileUpload's 1024 bytes).
        /// </summary>
        public const int VARIABLE_BLOCK_SIZE = 8192;
        /// <summary>
        /// This shares its threshold with MINIMUM_VERSION_SUPPORTING_VARIABLE_BLOCK_SIZES, so
        /// firmware at that version gets both features.
        /// </summary>
        public const long MINIMUM_VERSION_SUPPORTING_DIAGNOSTIC_ENHANCED_LOGGING = 0x00000104180001FEL;
        public const long MINIMUM_VERSION_SUPPORTING_REDUNDANT_XRT = 0x0000010500000000;

        public const long MINIMUM_VERSION_SUPPORTING_XRT_RTP_PROPERTIES_CHANGE_FILE = 0x0000010500000000;

        public const long MINIMUM_VERSION_SUPPORTING_FLEXERA_FEATURE_ENABLEMENT = 0x0000010600000264;

        private const int MAX_XRC_SITES_1_0_VERSION = 6;
        private const int MAX_XRC_SITES_1_1_VERSION = 20;
        private const int MAX_XRC_SITES_1_2_VERSION = 35;
        private const int MAX_XRC_SITES_1_3_VERSION = 35;
        private const int MAX_XRC_SITES_1_4_VERSION = 70;
        private const int MAX_XRC_SITES_1_6_VERSION = 250;

        private const int MAX_XRI_SITES_1_5_VERSION = 1;

        private const int MAX_XRC_SITE_ID_NUM_1_5_VERSION = 100;
        private const int MAX_XRC_SITE_ID_NUM_1_6_VERSION = 250;

        public const int MAX_NETWORKING_ENABLED_XRT_COUNT = 5;
        public const int MAX_NETWORKING_DISABLED_XRT_COUNT = 1;
        public const int MAX_XRC_SITE_CONNECTIONS = 250;
        public const int MAX_XRI_SITE_CONNECTIONS = 1;
        /// <summary>
        /// Gives 251: up to 250 XRC connections plus one XRI connection.
        /// </summary>
        public const int MAX_SITE_CONNECTIONS = MAX_XRC_SITE_CONNECTIONS + MAX_XRI_SITE_CONNECTIONS;
        public const int XRC_MIN_SITE_NUM = 1;
        /// <summary>
        /// XRT sites use numbers 251 through 255, which is five numbers, the same as
        /// MAX_NETWORKING_ENABLED_XRT_COUNT. This range lies above the XRC site numbers, which
        /// reach at most 250.
        /// </summary>
        public const int XRT_MIN_SITE_NUM = 251;
        public const int XRT_MAX_SITE_NUM = 255;
        public const int MAX_XRC_SITES_NETWORKING_DISABLED = 1;
        public const int REBOOT_TIMEOUT_MS = 20000;
        public const int OS_UPGRADE_TIMEOUT_MS = 60000;
        public const double MAX_URSAVE_DEBOUNCE_MS = 5000;

        // Multiple Remote Site networking
        public const int MAX_MULTISITE_PORTS = 200;
        public const int MIN_MULTISITE_UDP_START_PORT = 4000;
        /// <summary>
        /// With MAX_MULTISITE_PORTS at 200, a start port of 65335 puts the last port at 65535, the
        /// highest UDP port.
        /// </summary>
        public const int MAX_MULTISITE_UDP_START_PORT = 65335;
        public const int MAX_USERS = 60000;
        public const int MAX_GROUPS = 16000;

        // Feature DA:682, Max Talkpaths allowed by firmware 682 
        public const int FEATURE_MAX_TALKPATHS_DA_682 = 100;
        // Feature DA:685, Max Talkpaths allowed by firmware 685 
        public const int FEATURE_MAX_TALKPATHS_DA_685 = 750;
        public const int FEATURE_MAX_FGPS_CHANNELS = 28;
        public const int FEATURE_MAX_MULTISITE = 1;

        /// <summary>
        /// The branches are checked in ascending version order, so the first threshold the version
        /// falls below decides the limit. There is no 1.5 branch. For example, version
        /// 0x0000010500000000 is not below the 1.4 threshold but is below
        /// MINIMUM_VERSION_SUPPORTING_16_FEATURES, so it returns 70.
        /// </summary>
        public static int GetMaxMultiSitesPerXrcFirmwareVersion(UInt64 version)
        {
            int max_xrc_sites = MAX_XRC_SITES_1_0_VERSION;

            if (version < MINIMUM_VERISON_SUPPORTING_11_FEATURES)
            {
                max_xrc_sites = MAX_XRC_SITES_1_0_VERSION;
            }
            else if (version < MINIMUM_VERISON_SUPPORTING_12_FEATURES)
            {
                max_xrc_sites = MAX_XRC_SITES_1_1_VERSION;
            }
            else if (version < MINIMUM_VERSION_SUPPORTING_13_FEATURES)
            {
                max_xrc_sites = MAX_XRC_SITES_1_2_VERSION;
            }
            else if (version < MINIMUM_VERSION_SUPPORTING_14_FEATURES)
            {
                max_xrc_sites = MAX_XRC_SITES_1_3_VERSION;
            }
            else if (version < MINIMUM_VERSION_SUPPORTING_16_FEATURES)
            {
                max_xrc_sites = MAX_XRC_SITES_1_4_VERSION;
            }
            else if (version >= MINIMUM_VERSION_SUPPORTING_16_FEATURES)
            {
                // This covers every version the earlier tests let through, so 1.6 and later
                // firmware gets 250 sites.
                max_xrc_sites = MAX_XRC_SITES_1_6_VERSION;
            }

            return max_xrc_sites;
        }

        /// <summary>
        /// There are only two tiers. Any version below MINIMUM_VERSION_SUPPORTING_16_FEATURES may
        /// use site numbers up to 100, and anything at or above it may use up to 250.
        /// </summary>
        public static int GetMaxSiteNumberPerXrcFirmwareVersion(UInt64 version)
        {
            int max_site_num = MAX_XRC_SITE_ID_NUM_1_6_VERSION;

            if (version < MINIMUM_VERSION_SUPPORTING_16_FEATURES)
            {
                max_site_num = MAX_XRC_SITE_ID_NUM_1_5_VERSION;
            }
            else if (version >= MINIMUM_VERSION_SUPPORTING_16_FEATURES)
            {
                max_site_num = MAX_XRC_SITE_ID_NUM_1_6_VERSION;
            }

            return max_site_num;
        }
        
        /// <summary>
        /// The XRI limit splits at the 1.1 threshold with &lt;=. A version exactly equal to
        /// MINIMUM_VERISON_SUPPORTING_11_FEATURES still gets 70 sites, and any higher version gets
        /// MAX_XRC_SITE_CONNECTIONS (250).
        /// </summary>
        public static int GetMaxMultiSitesPerXriFirmwareVersion(UInt64 version)
        {
            int max_xrc_sites = MAX_XRC_SITE_CONNECTIONS;
            
            if (version <= CommonConfig.MINIMUM_VERISON_SUPPORTING_11_FEATURES)
            {
                max_xrc_sites = MAX_XRC_SITES_1_4_VERSION;
            }
            else if (version > CommonConfig.MINIMUM_VERISON_SUPPORTING_11_FEATURES)
            {
                max_xrc_sites = MAX_XRC_SITE_CONNECTIONS;
            }

            return max_xrc_sites;
        }

        /// <summary>
        /// This uses the same &lt;= split as GetMaxMultiSitesPerXriFirmwareVersion. Versions up to
        /// and including the 1.1 threshold get a maximum site number of 100, and later ones get
        /// 250.
        /// </summary>
        public static int GetMaxSiteNumberPerXriFirmwareVersion(UInt64 version)
        {
            int max_site_num = MAX_XRC_SITE_CONNECTIONS;

            if (version <= CommonConfig.MINIMUM_VERISON_SUPPORTING_11_FEATURES)
            {
                max_site_num = MAX_XRC_SITE_ID_NUM_1_5_VERSION;
            }
            else if (version > CommonConfig.MINIMUM_VERISON_SUPPORTING_11_FEATURES)
            {
                max_site_num = MAX_XRC_SITE_CONNECTIONS;
            }
            
            return max_site_num;
        }

        /// <summary>
        /// Both log paths are static and writable, so every user in the process shares them. They
        /// stay empty until something assigns them.
        /// </summary>
        public static string CllLogFolderPath = string.Empty;
        public static string CllLogConfigFilePath = string.Empty;
    

        /// <summary>
        /// Initializes a new instance of the <see cref="CommonConfig"/> class.
        /// </summary>
        public CommonConfig()
        {
             
        }
    }
}
