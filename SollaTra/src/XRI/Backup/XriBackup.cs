/*
 * Backs up a controller's configuration to a local .xribck file over a Melderia connection, and
 * restores one back to the controller. When the form is first shown, GetXriConfig asks the
 * controller for its configuration and keeps the raw reply bytes in configArr; the backup button
 * writes exactly those bytes to the chosen file. Restore reads a chosen file whole and sends it
 * back in a save message whose type depends on whether the connection's device is standalone. A
 * successful restore sets rebootNeeded and closes the form, so the caller can read that flag
 * afterwards.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using SytaDor;
using SytaDor.Connections;
using SytaDor.Xri;
using CPFormsControlsLib;
using XriConfigurationLib;

namespace SollaTra
{
    namespace XRI
    {
        namespace Backup
        {
            public partial class XriBackup : Form
            {
                /// <summary>
                /// Both come from the constructor that takes a connection; the parameterless
                /// constructor leaves them null, and the form then closes itself when shown.
                /// </summary>
                MelderiaNetConnection netCon;
                MelderiaConnection con;
                /// <summary>
                /// Set only when the controller answered with an XRI configuration reply; stays
                /// null for the other reply type, so file names then fall back to the site number.
                /// </summary>
                private XriConfiguration config;
                /// <summary>
                /// Raw configuration bytes from the last successful read; null until then, which
                /// blocks the backup button.
                /// </summary>
                private byte[] configArr;
                /// <summary>
                /// Public so the caller can check, after the form closes, whether a restore was
                /// accepted.
                /// </summary>
                public bool rebootNeeded = false;
                private String defaultOutputPath = "";
                private String backupDirectory = "";
                private String backupDirectoryFormatString = "";

                public MelderiaConnection Connection
                {
                    get { return con; }
                }

                public XriBackup()
                {
                    InitializeComponent();
                }

                public XriBackup(MelderiaNetConnection selConn, String prmStr)
                {
                    InitializeComponent();
                    netCon = selConn;
                    con = selConn.Con;
                    
                    this.defaultOutputPath = prmStr;

                    // The backup folder sits under the output path passed in by the caller, in a
                    // subfolder whose name comes from the translation table.
                    this.backupDirectory = Path.Combine(defaultOutputPath, Translator.Lang.GetString("@Xri_Backup_KEY_1"));
                    this.backupDirectoryFormatString = Translator.Lang.GetString("@Xri_Backup_KEY_2");

                    this.lblBackupSuccess.Visible = false;
                    this.lblRestoreSuccess.Visible = false;
                }

                private void XriBackup_Shown(object sender, EventArgs e)
                {
                    // Skips the controller round trip while the form is hosted in the designer.
                    if (!this.DesignMode)
                    {
                        this.GetXriConfig();
                    }
                }

                private void GetXriConfig()
                {
                    if (con != null)
                    {
                        CyritraTrans trans = new CyritraTrans(con);
                        CyritraGetConfig msg = new CyritraGetConfig();

                        this.Cursor = Cursors.WaitCursor;
                        // One attempt only, so a controller that does not answer leaves configArr
                        // null instead of holding the form through retries.
                        trans.MaxAttempts = 1;
                        trans.SetTimeout(20000);
                        MelderiaNetMsg resp = trans.SendWait(msg);
                        // Two reply types are accepted; any other reply, or none, leaves configArr
                        // null and the backup button then shows a message instead of writing a
                        // file.
                        if (resp is CyritraConfigReturn)
                        {
                            // A CP controller answers with its own configuration message; its
                            // bytes are backed up as they are.
                            configArr = ((CyritraConfigReturn)resp).config;
                        }
                        else if (resp != null &&
                            CheckAccess(resp) &&
                            resp is CyritraXriConfigReturn)
                        {
                            CyritraXriConfigReturn ret = resp as CyritraXriConfigReturn;
                            configArr = ret.config;
                            // The bytes are also loaded into the shared XriConfiguration instance
                            // and snapshotted, so config refers to that shared instance rather
                            // than a private copy.
                            XriConfiguration.Load(new MemoryStream(ret.config));

                            XriConfiguration.SnapShot();
                            config = XriConfiguration.GetInstance();
                        }
                        this.Cursor = Cursors.Default;
                    }
                    else
                    {
                        // The message is shown only when the form is visible; the form is closed
                        // either way.
                        if (this.Visible)
                            MessageBox.Show(Translator.Lang.GetString("@MelderiaConfigForm_KEY_55"));
                        this.Close();
                    }
                }

                /// <summary>
                /// A no-privilege reply shows a message and closes the form before returning false;
                /// because this runs before the type test, it can end the form even though
                /// configArr stays unset.
                /// </summary>
                private bool CheckAccess(MelderiaNetMsg msg)
                {
                    bool retVal = true;
                    if (SiteControlReply.IsNoPrivilege(msg))
                    {
                        MessageBox.Show(Translator.Lang.GetString("@MelderiaConfigForm_KEY_13"));
                        retVal = false;
                        this.Close();
                    }
                    return (retVal);
                }

                private void btnBackupLocation_Click(object sender, EventArgs e)
                {
                    // The folder is created before the dialog opens so that it can serve as the
                    // dialog's initial directory.
                    if (!Directory.Exists(this.backupDirectory))
                    {
                        Directory.CreateDirectory(this.backupDirectory);
                    }
                    SaveFileDialog dlg = new SaveFileDialog();
                    dlg.CheckPathExists = true;
                    dlg.DefaultExt = ".xribck";
                    dlg.Filter = String.Format("{0} (*.xribck)|*.xribck|{1} (*.*)|*.*", Translator.Lang.GetString("@Xri_Backup_KEY_3"), Translator.Lang.GetString("@Xri_Backup_KEY_4"));
                    dlg.InitialDirectory = this.backupDirectory;
                    dlg.OverwritePrompt = true;
                    dlg.ValidateNames = true;

                    StringBuilder filename = new StringBuilder();
                    // The name starts with the configuration alias when an XRI configuration was
                    // loaded, otherwise with the connection's last known site number, and then
                    // gets a translated suffix holding the current time as month-day-year and
                    // 24-hour hours.minutes.seconds.
                    filename.AppendFormat(this.backupDirectoryFormatString, config != null ? config.Alias : netCon.LastKnownSiteNum.ToString());
                    filename.AppendFormat(Translator.Lang.GetString("@Xri_Backup_KEY_5"),DateTime.Now.ToString("MM-dd-yyyy HH.mm.ss"));
                    filename.Append(".xribck");
                    dlg.FileName = filename.ToString();

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // The test is case-sensitive, so a name ending in ".XRIBCK" gets a second
                        // extension appended.
                        if (!dlg.FileName.EndsWith(".xribck"))
                        {
                            dlg.FileName += ".xribck";
                        }
                        tbBackupFilename.Text = dlg.FileName;
                    }
                }

                private void btnStartBackup_Click(object sender, EventArgs e)
                {
                    // Without the configuration, which the read when the window opened did not
                    // bring, there is nothing to back up and no file is written.
                    if (configArr == null)
                    {
                        MessageBox.Show(this, Translator.Lang.GetString("@MelderiaConfigForm_KEY_55"));
                    }
                    else if (!String.IsNullOrEmpty(tbBackupFilename.Text))
                    {
                        // Create replaces an existing file; the save dialog already asked before
                        // overwriting.
                        FileMode fileMode = FileMode.Create;
                        using (FileStream fs = new FileStream(tbBackupFilename.Text, fileMode))
                        {
                            fs.Write(configArr, 0, configArr.Length);
                            fs.Flush();
                            fs.Close();
                        }
                        // The default backup folder is then opened with the shell, even when the
                        // file was saved somewhere else.
                        this.lblBackupSuccess.Visible = true;

                        // Open the backup location
                        System.Diagnostics.Process.Start(this.backupDirectory);
                    }
                    else
                    {
                        MessageBox.Show(this, Translator.Lang.GetString("@Xri_Backup_KEY_6"));
                    }
                }

                private void btnRestoreLocation_Click(object sender, EventArgs e)
                {
                    OpenFileDialog dlg = new OpenFileDialog();
                    dlg.CheckFileExists = true;
                    dlg.CheckPathExists = true;
                    dlg.DefaultExt = ".xribck";
                    dlg.Filter = String.Format("{0} (*.xribck)|*.xribck|{1} (*.*)|*.*", Translator.Lang.GetString("@Xri_Backup_KEY_3"), Translator.Lang.GetString("@Xri_Backup_KEY_4"));
                    dlg.InitialDirectory = this.backupDirectory;

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        tbRestoreFilename.Text = dlg.FileName;
                    }
                }

                private void btnCancel_Click(object sender, EventArgs e)
                {
                    this.Close();
                }

                private void btnStartRestore_Click(object sender, EventArgs e)
                {
                    if (!String.IsNullOrEmpty(tbRestoreFilename.Text))
                    {
                        // Only Yes goes on; No and Cancel both leave the form unchanged.
                        if (MessageBox.Show(Translator.Lang.GetString("@Xri_Backup_KEY_7"), Translator.Lang.GetString("@Xri_Backup_KEY_8"), MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                        {
                            // The file is copied in 4096-byte chunks until Read returns 0; a
                            // 10000-byte file takes reads of 4096, 4096 and 1808 bytes, then one
                            // that returns 0.
                            byte[] buffer = new byte[4096];
                            MemoryStream ms = new MemoryStream();
                            int read;
                            using (FileStream fs = new FileStream(tbRestoreFilename.Text, FileMode.Open, FileAccess.Read))
                            {
                                while ((read = fs.Read(buffer, 0, buffer.Length)) != 0)
                                {
                                    ms.Write(buffer, 0, read);
                                }
                            }

                            // Unlike the configuration read, this transaction keeps its default
                            // attempts and timeout.
                            CyritraTrans trans = new CyritraTrans(this.con);
                            // A standalone device gets the XRI save message built from the bytes;
                            // any other device gets the plain save message with the bytes in its
                            // config field.
                            MelderiaNetMsg msg = trans.SendWait(netCon.Args.Device == AppType.STANDALONE ? new CyritraXriSaveConfig(ms.ToArray())
                                : (MelderiaNetMsg)new CyritraSaveConfig { config = ms.ToArray() });
                            // A missing reply and a Nak both hide the success label and keep the
                            // form open so the user can try again.
                            if (msg == null)
                            {
                                this.lblRestoreSuccess.Visible = false;
                                MessageBox.Show("Response message is NULL");
                            }
                            else if (msg is CyritraNak)
                            {
                                this.lblRestoreSuccess.Visible = false;
                                MessageBox.Show("Got CyritraNak Message");
                            }
                            else
                            {
                                // Any reply other than a Nak counts as success; the form closes at
                                // once, so rebootNeeded is how the caller learns of it.
                                this.lblRestoreSuccess.Visible = true;
                                this.rebootNeeded = true;
                                this.Close();
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, Translator.Lang.GetString("@Xri_Backup_KEY_9"));
                    }
                }
            }
        }
    }
}
