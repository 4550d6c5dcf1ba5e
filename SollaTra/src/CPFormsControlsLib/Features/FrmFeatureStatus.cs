using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using CLRCommonClientLicensingManager.ClrCommonClientLicensingManager;
using MSI;
using SytaDor;
using SytaDor.Connections;
using SytaDor.Features;
using SytaDor.Features.Cll;
using SytaDor.Features.Disconnected;
using SytaDor.Features.Flex;
using SytaDor.UserRole;

namespace CPFormsControlsLib.Features
{
    /// <summary>
    /// The features of a device (Settings > Features): of the connected site, with the audit of
    /// its licences, or, offline, of the devices kept in the device info cache. The features read
    /// from a site are kept in the cache for the offline view.
    /// </summary>
    public partial class FrmFeatureStatus : Form
    {
        private readonly CpDeviceInfoCache deviceInfoCache;
        private readonly MelderiaConfig configuration;

        public FrmFeatureStatus(CpDeviceInfoCache deviceInfoCache)
        {
            InitializeComponent();
            SetColumnHeaders();
            this.deviceInfoCache = deviceInfoCache;
            lblSerialNumber.Visible = false;
            lblLicenseAudit.Visible = false;
        }

        public FrmFeatureStatus(MelderiaConnection connection, UserRolesEnum userRole, MelderiaConfig configuration, string outputFolder)
        {
            InitializeComponent();
            SetColumnHeaders();
            Connection = connection;
            this.configuration = configuration;
            deviceInfoCache = new CpDeviceInfoCache(outputFolder);
            colDevice.Visible = false;
        }

        /// <summary>
        /// Null when the window shows the cached devices.
        /// </summary>
        public MelderiaConnection Connection { get; private set; }

        /// <summary>
        /// True when a change made in the window needs the site to be reconnected.
        /// </summary>
        public bool IsDisconnectRequired { get; private set; }

        private void SetColumnHeaders()
        {
            colDevice.HeaderText = Translator.Lang.GetString("@FrmFeatureStatus_KEY_1");
            colFeature.HeaderText = Translator.Lang.GetString("@FrmFeatureStatus_KEY_2");
            colValue.HeaderText = Translator.Lang.GetString("@FrmFeatureStatus_KEY_3");
        }

        private void FrmFeatureStatus_Load(object sender, EventArgs e)
        {
            if (Connection != null)
            {
                ShowSiteFeatures();
            }
            else
            {
                ShowCachedFeatures();
            }
        }

        /// <summary>
        /// The device is kept under its serial number, or, without one, under its network and
        /// site ids.
        /// </summary>
        private void ShowSiteFeatures()
        {
            MelderiaNetMsg reply = new CyritraTrans(Connection).SendWait(new CyritraFeaturesReq());
            MelderiaFeatureProperties features = GetFeatures(reply);
            if (features == null)
            {
                lblStatus.Text = SiteControlReply.Describe(reply);
                return;
            }

            AddRows(null, features);
            MelderiaFeature serialNumber;
            features.PropertiesDict.TryGetValue(MelderiaFeatureKey.XrcXrtMoxaSerialNumber, out serialNumber);
            string deviceName = null;
            if (serialNumber != null)
            {
                lblSerialNumberValue.Text = serialNumber.DisplayVal;
                deviceName = serialNumber.DisplayVal;
                AuditLicenses(serialNumber.DisplayVal, features);
            }
            else if (configuration != null)
            {
                deviceName = string.Format(CultureInfo.InvariantCulture, "{0}-{1}", configuration.LOCAL_NET_ID, configuration.LOCAL_SITE_ID);
            }

            if (deviceName != null)
            {
                deviceInfoCache.SaveFeatures(deviceName, features);
            }
        }

        /// <summary>
        /// Newer firmware reports its features as feature file properties, with those the
        /// firmware turned on by itself apart; older firmware reports the legacy features.
        /// </summary>
        private static MelderiaFeatureProperties GetFeatures(MelderiaNetMsg reply)
        {
            CyritraFeaturesRespEx propertiesReply = reply as CyritraFeaturesRespEx;
            CyritraFeaturesResp legacyReply = reply as CyritraFeaturesResp;
            MelderiaFeatureProperties features = null;
            if (propertiesReply != null)
            {
                features = new MelderiaFeatureProperties(propertiesReply.CurrentProperties);
                if (propertiesReply.LegacyProperties != null)
                {
                    foreach (MelderiaFeature legacy in propertiesReply.LegacyProperties.PropertiesDict.Values)
                    {
                        if (!features.PropertiesDict.ContainsKey(legacy.Key))
                        {
                            legacy.IsLegacyActivated = true;
                            features.PropertiesDict.Add(legacy.Key, legacy);
                        }
                    }
                }
            }
            else if (legacyReply != null)
            {
                features = new MelderiaFeatureProperties();
                features.PropertiesDict = new MelderiaFeatureFactory().GetFeaturesFromFirmwareFeatures(legacyReply.LegacyFeatures);
            }
            return features;
        }

        /// <summary>
        /// Asks the licensing service which features the device is licensed for and compares them
        /// with the features it has; a refusal of the service is shown as it is.
        /// </summary>
        private void AuditLicenses(string deviceId, MelderiaFeatureProperties features)
        {
            ICollection<FeatureProperties> licensed;
            CllCode code = new CllManager().QueryDeviceFeatures(deviceId, out licensed);
            if (code != CllCode.CLL_SUCCESS)
            {
                lblLicenseAuditValue.Text = code.Description();
                return;
            }

            MelderiaFeatureFactory factory = new MelderiaFeatureFactory();
            List<FlexDeviceFeature> combined = factory.CombineFlexResults(factory.GetFlexQueryResults(licensed));
            bool isLicensed = factory.DoAudit(features.PropertiesDict.Values, combined, CancellationToken.None);
            lblLicenseAuditValue.Text = Translator.Lang.GetString(isLicensed ? "@FrmFeatureStatus_KEY_4" : "@FrmFeatureStatus_KEY_5");
        }

        private void ShowCachedFeatures()
        {
            Dictionary<string, MelderiaFeatureProperties> devices = deviceInfoCache.LoadFeatures();
            foreach (KeyValuePair<string, MelderiaFeatureProperties> device in devices)
            {
                AddRows(device.Key, device.Value);
            }
            if (devices.Count == 0)
            {
                lblStatus.Text = Translator.Lang.GetString("@FrmFeatureStatus_KEY_6");
            }
        }

        /// <summary>
        /// One row for each feature; the serial number names the device instead.
        /// </summary>
        private void AddRows(string deviceName, MelderiaFeatureProperties features)
        {
            foreach (MelderiaFeature feature in features.PropertiesDict.Values)
            {
                if (feature.Key != MelderiaFeatureKey.XrcXrtMoxaSerialNumber)
                {
                    dgvFeatures.Rows.Add(deviceName, feature.Key.DisplayDescription(), feature.DisplayVal);
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
