using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SollaTra.XRI.Backup;
using SytaDor;
using Xunit;
using static SollaTra.Tests.FormRunner;

namespace SollaTra.Tests
{
    [Collection("Main window")]
    public class BackupTests
    {
        /// <summary>
        /// Settings > Backup in the main window: Backup writes the site's configuration to the
        /// typed file; Restore of an edited copy, answered Yes, changes the site's configuration
        /// and reboots the site (the login asked for after the reboot is declined).
        /// </summary>
        [Fact]
        public void BackupWritesTheSiteConfigurationAndRestoreChangesIt()
        {
            using (StandIn standIn = new StandIn())
            {
                string[] args = standIn.StartLine();
                string file = Path.GetTempFileName();
                try
                {
                    RunWindow(new Main(args), form =>
                    {
                        Main main = (Main)form;
                        PumpUntil(() => main.SelectedConnection != null, "site selected");
                        Click(main, "backupToolStripMenuItem");
                        Form backup = main.MdiChildren.OfType<XriBackup>().Single();

                        Find<TextBox>(backup, "tbBackupFilename").Text = file;
                        try
                        {
                            Click(backup, "btnStartBackup");
                        }
                        catch (Win32Exception)
                        {
                            // The backup's folder is then opened with Process.Start, which Mono
                            // throws from here whatever file opener is installed (README).
                        }
                        Assert.Equal(standIn.State.ConfigBlob(), File.ReadAllBytes(file));

                        MelderiaConfig config = new MelderiaConfig(new MemoryStream(File.ReadAllBytes(file)));
                        config["LOCAL_NET_ID"] = "200";
                        using (FileStream edited = File.Create(file))
                        {
                            config.Save(edited);
                        }
                        Find<TabControl>(backup, "tabControl1").SelectedIndex = 1;
                        Find<TextBox>(backup, "tbRestoreFilename").Text = file;
                        AnswerDialogs(main, dialog => dialog.DialogResult = DialogResult.Yes, () => Click(backup, "btnStartRestore"));
                    });

                    Assert.Equal("200", standIn.State.Config["LOCAL_NET_ID"]);
                    Assert.Equal(1UL, standIn.State.Reboots);
                }
                finally
                {
                    File.Delete(file);
                }
            }
        }
    }
}
