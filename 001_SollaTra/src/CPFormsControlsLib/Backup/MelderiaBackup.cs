using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SytaDor;
using SytaDor.Connections;

namespace CPFormsControlsLib.Backup
{
    /// <summary>
    /// Backs the site's configuration up to a file under the given folder and restores it
    /// (Settings > Backup), as XriBackup does for an XRI. The file holds the configuration exactly
    /// as the site sent it.
    /// </summary>
    public partial class MelderiaBackup : Form
    {
        private const string BACKUP_EXTENSION = ".cpbck";

        /// <summary>
        /// Becomes true once the site has accepted a restore, which takes effect after a reboot.
        /// </summary>
        public bool rebootNeeded;

        private readonly MelderiaNetConnection netConnection;
        private readonly string backupDirectory;
        private MelderiaConfig config;
        private byte[] configArr;

        public MelderiaBackup(MelderiaNetConnection netConnection, string outputPath)
        {
            InitializeComponent();
            this.netConnection = netConnection;

            // Backups go in a subfolder of the output path passed to the constructor.
            backupDirectory = Path.Combine(outputPath, Translator.Lang.GetString("@Melderia_Backup_KEY_1"));

            lblBackupSuccess.Visible = false;
            lblRestoreSuccess.Visible = false;
        }

        public MelderiaConnection Connection
        {
            get { return netConnection.Con; }
        }

        private void MelderiaBackup_Shown(object sender, EventArgs e)
        {
            // Keeps the designer from opening a network transaction.
            if (!DesignMode)
            {
                GetConfig();
            }
        }

        /// <summary>
        /// Fetches the site's configuration, keeping both its raw bytes and the read configuration.
        /// Without it there is nothing to back up, and the form closes.
        /// </summary>
        private void GetConfig()
        {
            CyritraTrans trans = new CyritraTrans(Connection);
            Cursor = Cursors.WaitCursor;
            MelderiaNetMsg resp = trans.SendWait(new CyritraGetConfig());
            Cursor = Cursors.Default;
            if (resp is CyritraConfigReturn)
            {
                configArr = ((CyritraConfigReturn)resp).config;
                config = new MelderiaConfig(new MemoryStream(configArr));
            }
            else if (CheckAccess(resp))
            {
                MessageBox.Show(this, Translator.Lang.GetString("@Melderia_Backup_KEY_11"));
                Close();
            }
        }

        /// <summary>
        /// Returns false and closes the form for a NAK with reason code 12 (access refused).
        /// </summary>
        private bool CheckAccess(MelderiaNetMsg msg)
        {
            bool retVal = true;
            if (msg is CyritraNak && ((CyritraNak)msg).NakReasonCode == 12)
            {
                MessageBox.Show(this, Translator.Lang.GetString("@MelderiaConfigForm_KEY_13"));
                retVal = false;
                Close();
            }
            return retVal;
        }

        private string FileFilter()
        {
            return String.Format("{0} (*{2})|*{2}|{1} (*.*)|*.*", Translator.Lang.GetString("@Melderia_Backup_KEY_3"),
                Translator.Lang.GetString("@Melderia_Backup_KEY_4"), BACKUP_EXTENSION);
        }

        private void btnBackupLocation_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(backupDirectory))
            {
                // Created first so the dialogs can open in it as their initial directory.
                Directory.CreateDirectory(backupDirectory);
            }
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.CheckPathExists = true;
            dlg.DefaultExt = BACKUP_EXTENSION;
            dlg.Filter = FileFilter();
            dlg.InitialDirectory = backupDirectory;
            dlg.OverwritePrompt = true;
            dlg.ValidateNames = true;

            StringBuilder filename = new StringBuilder();
            filename.AppendFormat(Translator.Lang.GetString("@Melderia_Backup_KEY_2"), config.LOCAL_NET_ID, config.LOCAL_SITE_ID);
            // Dots instead of colons: Windows file names cannot contain colons.
            filename.AppendFormat(Translator.Lang.GetString("@Melderia_Backup_KEY_5"), DateTime.Now.ToString("MM-dd-yyyy HH.mm.ss"));
            filename.Append(BACKUP_EXTENSION);
            dlg.FileName = filename.ToString();

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The stored name carries the extension even when the all-files filter was picked.
                if (!dlg.FileName.EndsWith(BACKUP_EXTENSION))
                {
                    dlg.FileName += BACKUP_EXTENSION;
                }
                tbBackupFilename.Text = dlg.FileName;
            }
        }

        private void btnStartBackup_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(tbBackupFilename.Text))
            {
                // The save dialog already asked before overwriting.
                File.WriteAllBytes(tbBackupFilename.Text, configArr);
                lblBackupSuccess.Visible = true;
            }
            else
            {
                MessageBox.Show(this, Translator.Lang.GetString("@Melderia_Backup_KEY_6"));
            }
        }

        private void btnRestoreLocation_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;
            dlg.DefaultExt = BACKUP_EXTENSION;
            dlg.Filter = FileFilter();
            dlg.InitialDirectory = backupDirectory;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                tbRestoreFilename.Text = dlg.FileName;
            }
        }

        private void btnStartRestore_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(tbRestoreFilename.Text))
            {
                // Only Yes restores; No and Cancel leave the site untouched.
                if (MessageBox.Show(this, Translator.Lang.GetString("@Melderia_Backup_KEY_7"), Translator.Lang.GetString("@Melderia_Backup_KEY_8"),
                    MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    CyritraTrans trans = new CyritraTrans(Connection);
                    MelderiaNetMsg msg = trans.SendWait(new CyritraSaveConfig { config = File.ReadAllBytes(tbRestoreFilename.Text) });
                    if (msg == null || msg is CyritraNak)
                    {
                        lblRestoreSuccess.Visible = false;
                        if (CheckAccess(msg))
                        {
                            MessageBox.Show(this, Translator.Lang.GetString("@Melderia_Backup_KEY_10"));
                        }
                    }
                    else
                    {
                        lblRestoreSuccess.Visible = true;
                        // Set before Close, so Main sees it when the form closes.
                        rebootNeeded = true;
                        Close();
                    }
                }
            }
            else
            {
                MessageBox.Show(this, Translator.Lang.GetString("@Melderia_Backup_KEY_9"));
            }
        }
    }
}
