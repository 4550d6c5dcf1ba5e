using System;
using System.Windows.Forms;
using SytaDor.FileXfer;

namespace CPFormsControlsLib.FileUpload
{
    /// <summary>
    /// Runs a window's file uploads one at a time: sends the file header, shows the blocks sent on
    /// the window's progress bar and hands the result to the window, both on the window's thread.
    /// </summary>
    public class FileUploadRun
    {
        private readonly Form form;
        private readonly ProgressBar progressBar;
        private readonly Action<MelderiaFileUpload, bool> finished;
        private MelderiaFileUpload fileUpload;

        /// <param name="finished">Told the upload and whether its transfer succeeded, once it is over.</param>
        public FileUploadRun(Form form, ProgressBar progressBar, Action<MelderiaFileUpload, bool> finished)
        {
            this.form = form;
            this.progressBar = progressBar;
            this.finished = finished;
        }

        /// <summary>
        /// Asks for an existing file to upload, listing every file under the given type name;
        /// null when none is chosen.
        /// </summary>
        public static string ChooseFile(IWin32Window owner, string fileTypeName)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.CheckFileExists = true;
            openFileDlg.CheckPathExists = true;
            openFileDlg.Filter = String.Format("{0} (*.*)|*.*", fileTypeName);
            return openFileDlg.ShowDialog(owner) == DialogResult.OK ? openFileDlg.FileName : null;
        }

        /// <summary>
        /// Starts the upload from an empty progress bar; an upload whose header the remote side
        /// does not accept is over at once, as failed.
        /// </summary>
        public void Start(MelderiaFileUpload upload)
        {
            fileUpload = upload;
            fileUpload.BytesUploaded += fileUpload_BytesUploaded;
            fileUpload.TransferComplete += fileUpload_TransferComplete;
            progressBar.Maximum = (int)upload.fileSize;
            progressBar.Value = 0;

            if (!fileUpload.SendFileHeader())
            {
                Finish(fileUpload, false);
            }
        }

        /// <summary>
        /// Stops an upload still running, without telling the window its result. True when there
        /// was one.
        /// </summary>
        public bool Stop()
        {
            if (fileUpload == null)
            {
                return false;
            }
            MelderiaFileUpload running = fileUpload;
            StopListening();
            running.StopUpload();
            return true;
        }

        private void fileUpload_BytesUploaded(long bytesSent, long totalBytes)
        {
            form.BeginInvoke(new Action(() => progressBar.Value = (int)Math.Min(progressBar.Maximum, progressBar.Value + bytesSent)));
        }

        private void fileUpload_TransferComplete(MelderiaFileUpload sender, bool transferSuccessful)
        {
            form.BeginInvoke(new Action(() => Finish(sender, transferSuccessful)));
        }

        /// <summary>
        /// An upload stopped by closing the window is over already.
        /// </summary>
        private void Finish(MelderiaFileUpload upload, bool transferSuccessful)
        {
            if (upload != fileUpload)
            {
                return;
            }
            StopListening();
            finished(upload, transferSuccessful);
        }

        private void StopListening()
        {
            fileUpload.BytesUploaded -= fileUpload_BytesUploaded;
            fileUpload.TransferComplete -= fileUpload_TransferComplete;
            fileUpload = null;
        }
    }
}
