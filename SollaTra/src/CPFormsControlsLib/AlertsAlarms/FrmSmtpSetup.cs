/*
 * Reads the controller's SMTP settings when the form is first shown, puts them into the controls,
 * and sends every control's value back as one store message when Store is clicked. ReadSettings
 * runs on Shown, fills the controls through ShowSettings and enables Store only when a settings
 * reply arrived, so a failed read never lets the designer defaults be sent. The user name and
 * password boxes are enabled only while authentication is checked.
 */
using System;
using System.Windows.Forms;
using SytaDor;
using SytaDor.Connections;
using SytaDor.smtp;

namespace CPFormsControlsLib.AlertsAlarms
{
    /// <summary>
    /// The mail server the site sends its fault notifications through (Fault > SMTP): read from
    /// the controller when shown, edited here and stored back.
    /// </summary>
    public partial class FrmSmtpSetup : Form
    {
        private readonly MelderiaConnection connection;

        public FrmSmtpSetup(MelderiaConnection connection)
        {
            InitializeComponent();
            this.connection = connection;
        }

        private void FrmSmtpSetup_Shown(object sender, EventArgs e)
        {
            ReadSettings();
        }

        private void ReadSettings()
        {
            this.Cursor = Cursors.WaitCursor;
            // A reply of any other type becomes null through the cast and counts as a failed read.
            CyritraSmtpSettingsResponse resp = new CyritraTrans(connection).SendWait(new CyritraSmtpSettingsRequest()) as CyritraSmtpSettingsResponse;
            this.Cursor = Cursors.Default;
            if (resp != null)
            {
                ShowSettings(resp.SmtpSettings);
                lblStatus.Text = String.Empty;
            }
            else
            {
                lblStatus.Text = Translator.Lang.GetString("@FrmSmtpSetup_KEY_1");
            }
            btnStore.Enabled = resp != null;
        }

        private void ShowSettings(MelderiaSmtpSettings settings)
        {
            txtHostName.Text = settings.SmtpHostName;
            // The control accepts 1 to 65535 and setting Value outside that range throws, so the
            // stored port is clamped first: 0 shows as 1, 70000 as 65535.
            numPort.Value = Math.Max(numPort.Minimum, Math.Min(numPort.Maximum, settings.SmtpPort));
            chkSslConnection.Checked = settings.IsSslConnection;
            chkTlsConnection.Checked = settings.IsTslConnection;
            chkAuthRequired.Checked = settings.SmtpAuthRequired;
            txtUsername.Text = settings.SmtpAuthUsername;
            txtPassword.Text = settings.SmtpAuthPassword;
            // Assigning Checked raises CheckedChanged only when the value changes, so the boxes
            // are set here as well.
            ShowAuthEnabled();
        }

        private void chkAuthRequired_CheckedChanged(object sender, EventArgs e)
        {
            ShowAuthEnabled();
        }

        private void ShowAuthEnabled()
        {
            // Disabling only blocks editing: the boxes' text is still sent on store.
            txtUsername.Enabled = chkAuthRequired.Checked;
            txtPassword.Enabled = chkAuthRequired.Checked;
        }

        private void btnStore_Click(object sender, EventArgs e)
        {
            // Filled from every control, including the user name and password even when
            // authentication is unchecked.
            CyritraSmtpSettingsStore store = new CyritraSmtpSettingsStore();
            store.SmtpSettings.SmtpHostName = txtHostName.Text;
            store.SmtpSettings.SmtpPort = (int)numPort.Value;
            store.SmtpSettings.IsSslConnection = chkSslConnection.Checked;
            store.SmtpSettings.IsTslConnection = chkTlsConnection.Checked;
            store.SmtpSettings.SmtpAuthRequired = chkAuthRequired.Checked;
            store.SmtpSettings.SmtpAuthUsername = txtUsername.Text;
            store.SmtpSettings.SmtpAuthPassword = txtPassword.Text;

            this.Cursor = Cursors.WaitCursor;
            MelderiaNetMsg resp = new CyritraTrans(connection).SendWait(store);
            this.Cursor = Cursors.Default;
            // Ack and Nak each get their own text; any other reply, or none, falls to the last
            // one.
            if (resp is CyritraAck)
            {
                lblStatus.Text = Translator.Lang.GetString("@FrmSmtpSetup_KEY_2");
            }
            else if (resp is CyritraNak)
            {
                lblStatus.Text = Translator.Lang.GetString("@FrmSmtpSetup_KEY_3");
            }
            else
            {
                lblStatus.Text = Translator.Lang.GetString("@FrmSmtpSetup_KEY_4");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
