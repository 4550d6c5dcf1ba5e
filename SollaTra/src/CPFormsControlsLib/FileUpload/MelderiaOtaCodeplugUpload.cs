using System;
using System.IO;
using System.Windows.Forms;
using SytaDor;
using SytaDor.Connections;
using SytaDor.FileXfer;

namespace CPFormsControlsLib.FileUpload
{
    /// <summary>
    /// Uploads a codeplug file for over-the-air programming (Site Control > Upload): the
    /// controller takes it as a new OTA codeplug file (the upload's file type is
    /// CyritraNewOtaCodeplugFile's opcode) and queues it for the radios.
    /// </summary>
    public partial class MelderiaOtaCodeplugUpload : Form, IUploadDownload
    {
        private readonly MelderiaNetConnection netConnection;
        private readonly FileUploadRun uploadRun;

        public event EventHandler<UploadDownloadStateChangedEventArgs> UploadDownloadStateChange;

        public MelderiaOtaCodeplugUpload(MelderiaNetConnection netConnection)
        {
            InitializeComponent();
            this.netConnection = netConnection;
            this.uploadRun = new FileUploadRun(this, progressBarUpload, UploadFinished);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string path = FileUploadRun.ChooseFile(this, Translator.Lang.GetString("@MelderiaOtaCodeplugUpload_KEY_1"));
            if (path != null)
            {
                tbFile.Text = path;
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            string path = tbFile.Text;
            progressBarUpload.Value = 0;
            if (!File.Exists(path))
            {
                lblStatus.Text = Translator.Lang.GetString("@MelderiaOtaCodeplugUpload_KEY_2");
                return;
            }
            byte[] fileBytes = File.ReadAllBytes(path);

            MelderiaFileUpload fileUpload = new MelderiaFileUpload(netConnection, path, fileBytes, CyritraNewOtaCodeplugFile.OP_CODE);
            lblStatus.Text = Translator.Lang.GetString("@MelderiaOtaCodeplugUpload_KEY_3");
            SetUploading(true);
            uploadRun.Start(fileUpload);
        }

        /// <summary>
        /// After a complete upload the controller is asked to queue the codeplug for the radios,
        /// by the name the upload gave it.
        /// </summary>
        private void UploadFinished(MelderiaFileUpload upload, bool transferSuccessful)
        {
            SetUploading(false);
            if (!transferSuccessful)
            {
                lblStatus.Text = Translator.Lang.GetString("@MelderiaOtaCodeplugUpload_KEY_4");
                return;
            }

            CyritraTrans trans = new CyritraTrans(netConnection.Con);
            MelderiaNetMsg reply = trans.SendWait(new CyritraQueueOtaCodeplugFile { fileName = upload.fileName });
            lblStatus.Text = reply is CyritraAck
                ? Translator.Lang.GetString("@MelderiaOtaCodeplugUpload_KEY_5")
                : Translator.Lang.GetString("@MelderiaOtaCodeplugUpload_KEY_6");
        }

        private void SetUploading(bool isUploading)
        {
            tbFile.Enabled = !isUploading;
            btnBrowse.Enabled = !isUploading;
            btnUpload.Enabled = !isUploading;
            if (UploadDownloadStateChange != null)
            {
                UploadDownloadStateChange(this, new UploadDownloadStateChangedEventArgs(UploadDownloadType.UPLOAD_CODEPLUG, isUploading));
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing the window stops an upload still running.
        /// </summary>
        private void MelderiaOtaCodeplugUpload_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (uploadRun.Stop())
            {
                SetUploading(false);
            }
        }
    }
}
