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
        private MelderiaFileUpload fileUpload;

        public event EventHandler<UploadDownloadStateChangedEventArgs> UploadDownloadStateChange;

        public MelderiaOtaCodeplugUpload(MelderiaNetConnection netConnection)
        {
            InitializeComponent();
            this.netConnection = netConnection;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.CheckFileExists = true;
            openFileDlg.CheckPathExists = true;
            openFileDlg.Filter = String.Format("{0} (*.*)|*.*", Translator.Lang.GetString("@MelderiaOtaCodeplugUpload_KEY_1"));
            if (openFileDlg.ShowDialog(this) == DialogResult.OK)
            {
                tbFile.Text = openFileDlg.FileName;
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

            fileUpload = new MelderiaFileUpload(netConnection, path, fileBytes, CyritraNewOtaCodeplugFile.OP_CODE);
            fileUpload.BytesUploaded += fileUpload_BytesUploaded;
            fileUpload.TransferComplete += fileUpload_TransferComplete;
            progressBarUpload.Maximum = fileBytes.Length;
            lblStatus.Text = Translator.Lang.GetString("@MelderiaOtaCodeplugUpload_KEY_3");
            SetUploading(true);

            if (!fileUpload.SendFileHeader())
            {
                UploadFinished(fileUpload, false);
            }
        }

        private void fileUpload_BytesUploaded(long bytesSent, long totalBytes)
        {
            BeginInvoke(new Action(() => progressBarUpload.Value = (int)Math.Min(progressBarUpload.Maximum, progressBarUpload.Value + bytesSent)));
        }

        private void fileUpload_TransferComplete(MelderiaFileUpload sender, bool transferSuccessful)
        {
            BeginInvoke(new Action(() => UploadFinished(sender, transferSuccessful)));
        }

        /// <summary>
        /// After a complete upload the controller is asked to queue the codeplug for the radios,
        /// by the name the upload gave it. An upload stopped by closing the window is over already.
        /// </summary>
        private void UploadFinished(MelderiaFileUpload upload, bool transferSuccessful)
        {
            if (upload != fileUpload)
            {
                return;
            }
            StopListening();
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

        private void StopListening()
        {
            fileUpload.BytesUploaded -= fileUpload_BytesUploaded;
            fileUpload.TransferComplete -= fileUpload_TransferComplete;
            fileUpload = null;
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
            if (fileUpload != null)
            {
                MelderiaFileUpload running = fileUpload;
                StopListening();
                running.StopUpload();
                SetUploading(false);
            }
        }
    }
}
