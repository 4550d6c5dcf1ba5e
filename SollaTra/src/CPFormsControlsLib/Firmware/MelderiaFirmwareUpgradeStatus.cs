using System;
using System.Windows.Forms;
using SytaDor;
using SytaDor.Connections;
using SytaDor.Util;

namespace CPFormsControlsLib.Firmware
{
    /// <summary>
    /// Runs a firmware upgrade of the site controller and shows its progress: the controller is
    /// told to upgrade to one of its firmware files, and the window can be closed once the upgrade
    /// is acknowledged or refused.
    /// </summary>
    public partial class MelderiaFirmwareUpgradeStatus : Form
    {
        private readonly MelderiaConnection connection;
        private readonly string firmwareFileName;
        private readonly MelderiaConfig configuration;
        private readonly bool isOsUpgrade;
        private CyritraTrans upgradeTrans;

        public MelderiaFirmwareUpgradeStatus(MelderiaConnection connection, string firmwareFileName, MelderiaConfig configuration, bool isOsUpgrade)
        {
            InitializeComponent();
            this.connection = connection;
            this.firmwareFileName = firmwareFileName;
            this.configuration = configuration;
            this.isOsUpgrade = isOsUpgrade;
        }

        public bool IsUpgradeSuccessful { get; private set; }

        /// <summary>
        /// A controller older than MINIMUM_VERSION_SUPPORTING_FIRMWARE_UPGRADE_ACK does not
        /// acknowledge the upgrade: once the request is sent, the upgrade has started. The request
        /// is sent once; an OS upgrade is given longer to answer.
        /// </summary>
        private void MelderiaFirmwareUpgradeStatus_Shown(object sender, EventArgs e)
        {
            lblStatus.Text = String.Format(Translator.Lang.GetString("@MelderiaFirmwareUpgradeStatus_KEY_1"), firmwareFileName);
            CyritraFirmwareUpgrade upgrade = new CyritraFirmwareUpgrade { FileName = firmwareFileName };
            if (configuration != null && configuration.Version < (ulong)CommonConfig.MINIMUM_VERSION_SUPPORTING_FIRMWARE_UPGRADE_ACK)
            {
                connection.Send(upgrade);
                UpgradeFinished(true);
            }
            else
            {
                upgradeTrans = new CyritraTrans(connection);
                upgradeTrans.MaxAttempts = 1;
                upgradeTrans.SetTimeout(isOsUpgrade ? CommonConfig.OS_UPGRADE_TIMEOUT_MS : CyritraTrans.DEFAULT_TIMEOUT_MS);
                upgradeTrans.TransStateChange += upgradeTrans_TransStateChange;
                upgradeTrans.Send(upgrade);
            }
        }

        private void upgradeTrans_TransStateChange(CyritraTrans sender, CyritraTransState state)
        {
            if (state == CyritraTransState.RECEIVED || state == CyritraTransState.TIMEOUT)
            {
                bool isAcknowledged = state == CyritraTransState.RECEIVED && sender.Received is CyritraAck;
                BeginInvoke(new Action(() => UpgradeFinished(isAcknowledged)));
            }
        }

        private void UpgradeFinished(bool isStarted)
        {
            IsUpgradeSuccessful = isStarted;
            progressBarUpgrade.Style = ProgressBarStyle.Blocks;
            progressBarUpgrade.Value = isStarted ? progressBarUpgrade.Maximum : 0;
            lblStatus.Text = isStarted
                ? Translator.Lang.GetString("@MelderiaFirmwareUpgradeStatus_KEY_2")
                : Translator.Lang.GetString("@MelderiaFirmwareUpgradeStatus_KEY_3");
            btnClose.Enabled = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
