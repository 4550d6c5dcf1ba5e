using System;
using System.IO;
using System.Windows.Forms;
using SytaDor;
using SytaDor.Connections;
using SytaDor.FileXfer;
using SytaDor.Util;

namespace CPFormsControlsLib.FileUpload
{
    /// <summary>
    /// Uploads a properties-change file to the site (Site Control > Upload) and has the controller
    /// apply it (the upload's file type is CyritraProperties' opcode). The controller tells whether
    /// the change takes effect only after it reboots.
    /// </summary>
    public partial class MelderiaPropertiesFileUpload : Form
    {
        private readonly MelderiaConnection connection;
        private readonly ulong siteVersion;
        private readonly FileUploadRun uploadRun;

        public MelderiaPropertiesFileUpload(MelderiaConnection connection, ulong siteVersion)
        {
            InitializeComponent();
            this.connection = connection;
            this.siteVersion = siteVersion;
            this.uploadRun = new FileUploadRun(this, progressBarUpload, UploadFinished);
        }

        /// <summary>
        /// True when the uploaded file takes effect only after the site reboots.
        /// </summary>
        public bool IsRebootRequired { get; private set; }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string path = FileUploadRun.ChooseFile(this, Translator.Lang.GetString("@MelderiaPropertiesFileUpload_KEY_1"));
            if (path != null)
            {
                tbFile.Text = path;
            }
        }

        /// <summary>
        /// A site that takes variable block sizes gets the file in larger blocks.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            string path = tbFile.Text;
            progressBarUpload.Value = 0;
            if (!File.Exists(path))
            {
                lblStatus.Text = Translator.Lang.GetString("@MelderiaPropertiesFileUpload_KEY_2");
                return;
            }

            MelderiaFileUpload fileUpload;
            if (siteVersion >= (ulong)CommonConfig.MINIMUM_VERSION_SUPPORTING_VARIABLE_BLOCK_SIZES)
            {
                fileUpload = new MelderiaFileUpload(connection, path, CyritraProperties.OP_CODE, CommonConfig.VARIABLE_BLOCK_SIZE);
            }
            else
            {
                fileUpload = new MelderiaFileUpload(connection, path, CyritraProperties.OP_CODE);
            }
            lblStatus.Text = Translator.Lang.GetString("@MelderiaPropertiesFileUpload_KEY_3");
            EnableFileControls(false);
            uploadRun.Start(fileUpload);
        }

        /// <summary>
        /// After a complete upload the controller is asked to apply the file, by the name the
        /// upload gave it. Once a reboot is required no further file is sent: the site is about to
        /// restart, and the connection is closed when this window closes.
        /// </summary>
        private void UploadFinished(MelderiaFileUpload upload, bool transferSuccessful)
        {
            EnableFileControls(true);
            if (!transferSuccessful)
            {
                lblStatus.Text = Translator.Lang.GetString("@MelderiaPropertiesFileUpload_KEY_4");
                return;
            }

            CyritraTrans trans = new CyritraTrans(connection);
            CyritraProperties reply = trans.SendWait(new CyritraProperties { FileName = upload.fileName }) as CyritraProperties;
            if (reply == null)
            {
                lblStatus.Text = Translator.Lang.GetString("@MelderiaPropertiesFileUpload_KEY_5");
            }
            else if (reply.IsRebootRequired)
            {
                IsRebootRequired = true;
                EnableFileControls(false);
                lblStatus.Text = Translator.Lang.GetString("@MelderiaPropertiesFileUpload_KEY_6");
            }
            else
            {
                lblStatus.Text = Translator.Lang.GetString("@MelderiaPropertiesFileUpload_KEY_7");
            }
        }

        private void EnableFileControls(bool isEnabled)
        {
            tbFile.Enabled = isEnabled;
            btnBrowse.Enabled = isEnabled;
            btnUpload.Enabled = isEnabled;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing the window stops an upload still running.
        /// </summary>
        private void MelderiaPropertiesFileUpload_FormClosing(object sender, FormClosingEventArgs e)
        {
            uploadRun.Stop();
        }
    }
}
