using System;
using System.IO;
using System.Windows.Forms;
using SytaDor;
using SytaDor.Connections;
using SytaDor.FileXfer;
using SytaDor.FileXfer.Ota;

namespace CPFormsControlsLib.FileUpload
{
    /// <summary>
    /// Uploads a file for over-the-air programming of the radios (Site Control > Upload): a radio
    /// firmware file or a network frequency file. The file's header is checked before anything is
    /// sent; the controller then takes the file as a new OTA file (the upload's file type is
    /// CyritraNewOtaFile's opcode) and queues it for the radios.
    /// </summary>
    public partial class MelderiaOtaFileUpload : Form, IUploadDownload
    {
        public enum UPLOAD_TYPES
        {
            FIRMWARE,
            FREQUENCY_PROGRAMMING
        }

        private readonly MelderiaNetConnection netConnection;
        private readonly UPLOAD_TYPES uploadType;
        private readonly FileUploadRun uploadRun;

        public event EventHandler<UploadDownloadStateChangedEventArgs> UploadDownloadStateChange;

        public MelderiaOtaFileUpload(MelderiaNetConnection netConnection, UPLOAD_TYPES uploadType)
        {
            InitializeComponent();
            this.netConnection = netConnection;
            this.uploadType = uploadType;
            this.uploadRun = new FileUploadRun(this, progressBarUpload, UploadFinished);
            this.Text = uploadType == UPLOAD_TYPES.FIRMWARE
                ? Translator.Lang.GetString("@MelderiaOtaFileUpload_KEY_1")
                : Translator.Lang.GetString("@MelderiaOtaFileUpload_KEY_2");
        }

        private UploadDownloadType UdType
        {
            get { return uploadType == UPLOAD_TYPES.FIRMWARE ? UploadDownloadType.UPLOAD_FIRMWARE : UploadDownloadType.UPLOAD_FREQUENCY; }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string path = FileUploadRun.ChooseFile(this, Translator.Lang.GetString("@MelderiaOtaFileUpload_KEY_3"));
            if (path != null)
            {
                tbFile.Text = path;
            }
        }

        /// <summary>
        /// A file whose header does not check out is refused here, before the upload starts.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            string path = tbFile.Text;
            progressBarUpload.Value = 0;
            if (!File.Exists(path))
            {
                lblStatus.Text = Translator.Lang.GetString("@MelderiaOtaFileUpload_KEY_4");
                return;
            }
            byte[] fileBytes = File.ReadAllBytes(path);
            ObOtaFile otaFile = ReadOtaFile(fileBytes);
            if (otaFile == null)
            {
                lblStatus.Text = Translator.Lang.GetString("@MelderiaOtaFileUpload_KEY_5");
                return;
            }

            MelderiaFileUpload fileUpload = new MelderiaFileUpload(netConnection, path, fileBytes, CyritraNewOtaFile.OP_CODE);
            lblStatus.Text = String.Format(Translator.Lang.GetString("@MelderiaOtaFileUpload_KEY_6"), otaFile.FileType, otaFile.FileHeader.Version);
            SetUploading(true);
            uploadRun.Start(fileUpload);
        }

        /// <summary>
        /// The file as the OTA file classes read it: null when its type is not one this upload
        /// sends, when its header is cut short, or when an enhanced firmware file's header or body
        /// CRC does not match.
        /// </summary>
        private ObOtaFile ReadOtaFile(byte[] fileBytes)
        {
            ObOtaFile otaFile;
            try
            {
                otaFile = new ObOtaFileFactory().Read(new MemoryStream(fileBytes));
            }
            catch (EndOfStreamException)
            {
                otaFile = null;
            }
            bool isWantedType = uploadType == UPLOAD_TYPES.FIRMWARE ? otaFile is ObFirmwareFile : otaFile is ObNetFrequencyFile;
            ObFirmwareFileEnhanced enhancedFile = otaFile as ObFirmwareFileEnhanced;
            return isWantedType && (enhancedFile == null || enhancedFile.IsAllCrcValid()) ? otaFile : null;
        }

        /// <summary>
        /// After a complete upload the controller is asked to queue the file for the radios, by
        /// the name the upload gave it.
        /// </summary>
        private void UploadFinished(MelderiaFileUpload upload, bool transferSuccessful)
        {
            SetUploading(false);
            if (!transferSuccessful)
            {
                lblStatus.Text = Translator.Lang.GetString("@MelderiaOtaFileUpload_KEY_7");
                return;
            }

            CyritraTrans trans = new CyritraTrans(netConnection.Con);
            MelderiaNetMsg reply = trans.SendWait(new CyritraQueueOtaFile { FileName = upload.fileName });
            lblStatus.Text = reply is CyritraAck
                ? Translator.Lang.GetString("@MelderiaOtaFileUpload_KEY_8")
                : Translator.Lang.GetString("@MelderiaOtaFileUpload_KEY_9");
        }

        private void SetUploading(bool isUploading)
        {
            tbFile.Enabled = !isUploading;
            btnBrowse.Enabled = !isUploading;
            btnUpload.Enabled = !isUploading;
            if (UploadDownloadStateChange != null)
            {
                UploadDownloadStateChange(this, new UploadDownloadStateChangedEventArgs(UdType, isUploading));
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing the window stops an upload still running.
        /// </summary>
        private void MelderiaOtaFileUpload_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (uploadRun.Stop())
            {
                SetUploading(false);
            }
        }
    }
}
