/*
 * Fills the list with the controller's firmware file names when the window is shown, and fills it
 * again after each upload or removal. An upload runs through FileUploadRun, which calls
 * UploadFinished when it ends. SetUploading locks the controls for the length of an upload and
 * raises UploadDownloadStateChange at its start and at its end. Remove and Upgrade both act on the
 * selected name, after the user confirms. Closing the window stops an upload that is still
 * running.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SytaDor;
using SytaDor.Connections;
using SytaDor.FileXfer;
using SytaDor.Util;
using CPFormsControlsLib.FileUpload;

namespace CPFormsControlsLib.Firmware
{
    /// <summary>
    /// The firmware files the site controller holds (Site Control > Firmware): a file is uploaded
    /// to the controller (the upload's file type is CyritraFirmwareFileUpload's opcode), removed
    /// from it, or picked for an upgrade, which MelderiaFirmwareUpgradeStatus runs once this window
    /// has closed.
    /// </summary>
    public partial class MelderiaFirmwareForm : Form, IUploadDownload
    {
        private readonly MelderiaNetConnection netConnection;
        private readonly FileUploadRun uploadRun;

        public event EventHandler<UploadDownloadStateChangedEventArgs> UploadDownloadStateChange;

        public MelderiaFirmwareForm(MelderiaNetConnection netConnection)
        {
            InitializeComponent();
            this.netConnection = netConnection;
            this.uploadRun = new FileUploadRun(this, progressBarUpload, UploadFinished);
        }

        /// <summary>
        /// True when the window closed with an upgrade to run, from FirmwareUpgradeFileName.
        /// </summary>
        public bool IsFirmwareUpgrade { get; private set; }

        public string FirmwareUpgradeFileName { get; private set; }

        private void MelderiaFirmwareForm_Shown(object sender, EventArgs e)
        {
            RefreshFirmwareList();
        }

        private void RefreshFirmwareList()
        {
            // The list is cleared first, so a failed request leaves it empty rather than showing
            // old names.
            lbFirmware.Items.Clear();
            CyritraTrans trans = new CyritraTrans(netConnection.Con);
            // A missing reply, or one of another type, becomes null through the cast and shows the
            // error text.
            CyritraFirmwareFileListResp list = trans.SendWait(new CyritraFirmwareFileListReq()) as CyritraFirmwareFileListResp;
            if (list == null)
            {
                lblStatus.Text = Translator.Lang.GetString("@MelderiaFirmwareForm_KEY_1");
            }
            else
            {
                foreach (string fileName in list.FileNames)
                {
                    lbFirmware.Items.Add(fileName);
                }
            }
            // Clearing the list also clears the selection, so Remove and Upgrade stay disabled
            // until a file is picked again.
            EnableFileButtons();
        }

        private void lbFirmware_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableFileButtons();
        }

        private void EnableFileButtons()
        {
            // Both buttons cast SelectedItem to a file name, so they are enabled only while an
            // item is selected.
            btnRemove.Enabled = lbFirmware.SelectedItem != null;
            btnUpgrade.Enabled = lbFirmware.SelectedItem != null;
        }

        /// <summary>
        /// A controller that takes variable block sizes gets the file in larger blocks.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            string path = FileUploadRun.ChooseFile(this, Translator.Lang.GetString("@MelderiaFirmwareForm_KEY_2"));
            if (path == null)
            {
                return;
            }
            // The whole file is read into memory before the upload starts. A read error throws
            // here, before any control or status has changed.
            byte[] fileBytes = File.ReadAllBytes(path);

            MelderiaFileUpload fileUpload;
            if (netConnection.IsSupportsVariableBlockSizes)
            {
                fileUpload = new MelderiaFileUpload(netConnection.Con, path, fileBytes, CyritraFirmwareFileUpload.OP_CODE, CommonConfig.VARIABLE_BLOCK_SIZE);
            }
            else
            {
                fileUpload = new MelderiaFileUpload(netConnection, path, fileBytes, CyritraFirmwareFileUpload.OP_CODE);
            }
            lblStatus.Text = Translator.Lang.GetString("@MelderiaFirmwareForm_KEY_3");
            SetUploading(true);
            uploadRun.Start(fileUpload);
        }

        private void UploadFinished(MelderiaFileUpload upload, bool transferSuccessful)
        {
            SetUploading(false);
            lblStatus.Text = transferSuccessful
                ? Translator.Lang.GetString("@MelderiaFirmwareForm_KEY_4")
                : Translator.Lang.GetString("@MelderiaFirmwareForm_KEY_5");
            // The list is refreshed whether or not the transfer succeeded, so it shows what the
            // controller holds now.
            RefreshFirmwareList();
        }

        private void SetUploading(bool isUploading)
        {
            lbFirmware.Enabled = !isUploading;
            btnUpload.Enabled = !isUploading;
            // Upload stays disabled for the whole upload. When it ends, Remove and Upgrade again
            // follow the selection.
            btnRemove.Enabled = !isUploading && lbFirmware.SelectedItem != null;
            btnUpgrade.Enabled = !isUploading && lbFirmware.SelectedItem != null;
            if (UploadDownloadStateChange != null)
            {
                // Listeners get true when an upload starts and false when it ends.
                UploadDownloadStateChange(this, new UploadDownloadStateChangedEventArgs(UploadDownloadType.UPLOAD_FIRMWARE, isUploading));
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            string fileName = (string)lbFirmware.SelectedItem;
            if (MessageBox.Show(this, String.Format(Translator.Lang.GetString("@MelderiaFirmwareForm_KEY_6"), fileName),
                    Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                CyritraTrans trans = new CyritraTrans(netConnection.Con);
                MelderiaNetMsg reply = trans.SendWait(new CyritraFirmwareRemove { FileName = fileName });
                // The result text is written after the refresh, so it replaces any list error that
                // the refresh wrote.
                RefreshFirmwareList();
                // Only a CyritraAck counts as removed. No reply, or any other reply, shows the
                // failure text.
                lblStatus.Text = reply is CyritraAck
                    ? Translator.Lang.GetString("@MelderiaFirmwareForm_KEY_7")
                    : Translator.Lang.GetString("@MelderiaFirmwareForm_KEY_8");
            }
        }

        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            string fileName = (string)lbFirmware.SelectedItem;
            if (MessageBox.Show(this, String.Format(Translator.Lang.GetString("@MelderiaFirmwareForm_KEY_9"), fileName),
                    Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The file name is set before Close, so the caller can read both properties once
                // the window has closed. Any other way of closing leaves IsFirmwareUpgrade false.
                FirmwareUpgradeFileName = fileName;
                IsFirmwareUpgrade = true;
                Close();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing the window stops an upload still running.
        /// </summary>
        private void MelderiaFirmwareForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When Stop returns true, SetUploading(false) raises the end event, so listeners that
            // saw the upload start also see it end.
            if (uploadRun.Stop())
            {
                SetUploading(false);
            }
        }
    }
}
