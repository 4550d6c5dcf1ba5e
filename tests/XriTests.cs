using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using ControllerStandIn;
using SollaTra.XRI.Backup;
using SollaTra.XRI.Common;
using SollaTra.XRI.Config;
using SollaTra.XRI.Contacts;
using SollaTra.XRI.DeviceControl;
using SytaDor;
using SytaDor.Connections;
using SytaDor.UserRole;
using SytaDor.Xri;
using XriConfigurationLib;
using Xunit;
using static SollaTra.Tests.FormRunner;

namespace SollaTra.Tests
{
    public class XriTests
    {
        /// <summary>
        /// The XRI configuration forms' path: the configuration read (CyritraGetConfig), loaded,
        /// edited (which makes it dirty) and saved whole (CyritraXriSaveConfig) comes back on the
        /// next read, and a gateway added to its multisite list is then reported by the gateway
        /// status.
        /// </summary>
        [Fact]
        public void SavedXriConfigurationComesBackAndItsGatewayIsReported()
        {
            using (StandIn standIn = new StandIn(isXri: true))
            {
                // Con is the underlying connection that CyritraTrans needs, so this test exchanges
                // messages directly and opens no window.
                MelderiaConnection con = standIn.Connect().Con;
                LoadXriConfiguration(con);
                XriConfiguration config = XriConfiguration.GetInstance();
                // A configuration that has just been loaded counts as clean; only the edits below
                // make IsDirty true.
                Assert.False(XriConfiguration.IsDirty());

                config.Alias = "XRI-North";
                config.TelephoneMode = TelephoneMode.VOX;
                config.Sip.Server = "sip.xri.test";
                config.SiteInfoList.Add(new XriSiteInfo { Type = XriSiteInfo.SiteType.XRT, SiteId = 3, Alias = "GW1", Host = "gw1.xri.test", Port = 5000 });
                Assert.True(XriConfiguration.IsDirty());
                // The whole configuration is serialized and sent as a single byte array, not as
                // separate field changes.
                MemoryStream stream = new MemoryStream();
                config.SaveToFile(stream);
                // Anything but a CyritraAck, such as a NAK, fails the test here.
                Assert.IsType<CyritraAck>(new CyritraTrans(con).SendWait(new CyritraXriSaveConfig(stream.ToArray())));

                // The configuration is read again from the controller, so the checks below test
                // the round trip and not the edited object still in memory.
                LoadXriConfiguration(con);
                config = XriConfiguration.GetInstance();
                Assert.Equal("XRI-North", config.Alias);
                Assert.Equal(TelephoneMode.VOX, config.TelephoneMode);
                Assert.Equal("sip.xri.test", config.Sip.Server);
                Assert.Equal("Dispatch", config.SipContacts[0].Alias);

                CyritraXriGatewayStatusResp gateways = (CyritraXriGatewayStatusResp)new CyritraTrans(con).SendWait(new CyritraXriGatewayStatusReq());
                // Assert.Single requires exactly one gateway, so the XRT site added above must be
                // the only gateway the status reports.
                CyritraXriGatewayStatusResp.GatewayStatusInfo gateway = Assert.Single(gateways.GatewayStatusList);
                Assert.Equal("GW1", gateway.Alias);
                Assert.Equal("gw1.xri.test", gateway.Host);
                Assert.Equal(5000, gateway.Port);
            }
        }

        /// <summary>
        /// A contact added in the contacts window (as its grid's new row adds one to the bound list;
        /// Mono's grid fails to do it itself, see README) and saved is listed when the window is
        /// opened again.
        /// </summary>
        [Fact]
        public void ContactAddedInTheContactsWindowIsSavedAndComesBack()
        {
            using (StandIn standIn = new StandIn(isXri: true))
            {
                string[] listed = null;
                RunWindow(new XRIContacts(standIn.Connect()), form =>
                {
                    DataGridView grid = Find<DataGridView>(form, "dgvDidContacts");
                    ((BindingSource)grid.DataSource).AddNew();
                    grid.Rows[1].Cells[0].Value = "Ops";
                    grid.Rows[1].Cells[1].Value = UnitType.Individual;
                    grid.Rows[1].Cells[2].Value = 42;
                    // Yes answers the confirmation that the save raises.
                    AnswerMessages(form, () => Click(form, "btnSave"), DialogResult.Yes);
                });
                RunWindow(new XRIContacts(standIn.Connect()), form => listed = Cells(Find<DataGridView>(form, "dgvDidContacts")));

                // Cells joins each row with '|', so the enum value appears by its name, for
                // example "Ops|Individual|42".
                Assert.Equal(new[] { "Dispatch|Group|100", "Ops|Individual|42" }, listed);
            }
        }

        [Fact]
        public void LanAddressSavedInTheNetworkWindowComesBack()
        {
            using (StandIn standIn = new StandIn(isXri: true))
            {
                string address = IPAddress.Loopback.ToString();
                string shown = null;
                RunWindow(new XRINetConfigForm(standIn.Connect()), form =>
                {
                    // A host name pasted in place of an address is marked as invalid.
                    TextBox dns = Find<TextBox>(form, "txtLan2Dns");
                    // The loaded DNS text is put back after the check, so the IP address field is
                    // the only change the save sends.
                    string loaded = dns.Text;
                    dns.Text = "dns.xri.test";
                    // GetError returns an empty string when no error is set, so a non-empty result
                    // means the field was marked invalid.
                    Assert.NotEmpty(Find<ErrorProvider>(form, "netError").GetError(dns));
                    dns.Text = loaded;
                    Find<TextBox>(form, "txtLan2IpAddress").Text = address;
                    AnswerMessages(form, () => Click(form, "btnSave"), DialogResult.Yes);
                });
                RunWindow(new XRINetConfigForm(standIn.Connect()), form => shown = Find<TextBox>(form, "txtLan2IpAddress").Text);

                Assert.Equal(address, shown);
            }
        }

        /// <summary>
        /// A prompt replaced from a file goes up as the prompt's upload and shows as custom (blue);
        /// resetting all drops the upload and shows it as default again.
        /// </summary>
        [Fact]
        public void PromptReplacedFromAFileShowsAsCustomUntilAllAreReset()
        {
            using (StandIn standIn = new StandIn(isXri: true))
            {
                // The cast to byte wraps around, for example i = 256 gives 0, so the content is a
                // repeating 0..255 pattern of 3000 bytes.
                byte[] prompt = Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray();
                // GetTempFileName creates the file, and the finally block deletes it even if the
                // window fails.
                string file = Path.GetTempFileName();
                File.WriteAllBytes(file, prompt);
                byte[] uploaded = null;
                Color reset = Color.Empty;
                try
                {
                    RunWindow(new XRIVoicePromptManager(standIn.Connect()), form =>
                    {
                        ListViewItem welcome = Find<ListView>(form, "lstVoicePrompt").Items.Cast<ListViewItem>().Single(i => (string)i.Tag == "welcome");
                        welcome.Selected = true;
                        // The file path is passed along with the Yes answer, so it can answer the
                        // dialogs that Replace opens.
                        AnswerMessages(form, () => Click(form, "btnReplace"), DialogResult.Yes, file);
                        // The test pumps window messages until the item turns blue; the label
                        // names what was being waited for.
                        PumpUntil(() => welcome.ForeColor == Color.Blue, "shown as custom");
                        // The ?. leaves uploaded null when no upload exists, so the Equal
                        // assertion below fails instead of an exception being thrown inside the
                        // window.
                        uploaded = standIn.State.FindUpload(ControllerState.XRI_VOICE_PROMPT_FILE_TYPE, "welcome")?.Content;
                        AnswerMessages(form, () => Click(form, "btnUseDefaultAll"), DialogResult.Yes);
                        reset = welcome.ForeColor;
                    });
                }
                finally
                {
                    File.Delete(file);
                }

                Assert.Equal(prompt, uploaded);
                Assert.Equal(Color.Black, reset);
                Assert.Empty(standIn.State.CustomVoicePrompts());
            }
        }

        [Fact]
        public void SiteStatusListsTheSitesOfTheConfiguration()
        {
            using (StandIn standIn = new StandIn(isXri: true))
            {
                // The configuration is edited straight from the state's bytes, with no connection,
                // and written back before the window connects, so the window reads both sites.
                XriConfiguration.Load(new MemoryStream(standIn.State.XriConfig));
                XriConfiguration config = XriConfiguration.GetInstance();
                config.SiteInfoList.Add(new XriSiteInfo { Type = XriSiteInfo.SiteType.XRC, SiteId = 2, Alias = "North", Host = "north.xri.test" });
                config.SiteInfoList.Add(new XriSiteInfo { Type = XriSiteInfo.SiteType.XRC, SiteId = 4, Alias = "South", Host = "south.xri.test" });
                MemoryStream stream = new MemoryStream();
                config.SaveToFile(stream);
                standIn.State.XriConfig = stream.ToArray();
                string[] listed = null;
                RunWindow(new XriSiteStatus(standIn.Connect()), form => listed = Cells(Find<DataGridView>(form, "dgvSiteStatus")));

                // Neither site is connected, so the status column shows false, translated the same
                // way the window translates it.
                string notConnected = Translator.Lang.GetDotNetGeneratedString(false.ToString());
                Assert.Equal(new[] { "2|North|north.xri.test|" + notConnected, "4|South|south.xri.test|" + notConnected }, listed);
            }
        }

        /// <summary>
        /// The backup window writes the configuration as the XRI gives it; an edited copy restored
        /// through it becomes the XRI's configuration.
        /// </summary>
        [Fact]
        public void BackupIsWrittenAndARestoredEditedCopyBecomesTheConfiguration()
        {
            using (StandIn standIn = new StandIn(isXri: true))
            {
                // These are the bytes the XRI holds; the backup file must match them exactly.
                byte[] original = standIn.State.XriConfig;
                string backup = Path.GetTempFileName();
                string edited = Path.GetTempFileName();
                bool rebootNeeded = false;
                try
                {
                    RunWindow(new XriBackup(standIn.Connect(), Path.GetTempPath()), form =>
                    {
                        Find<TextBox>(form, "tbBackupFilename").Text = backup;
                        // The backup file is already written when the exception is thrown, so the
                        // test continues past it.
                        try
                        {
                            Click(form, "btnStartBackup");
                        }
                        catch (Win32Exception)
                        {
                            // The backup's folder is then opened with Process.Start, which Mono
                            // throws from here whatever file opener is installed (README).
                        }
                        File.WriteAllText(edited, File.ReadAllText(backup).Replace("<Alias>XRI</Alias>", "<Alias>XRI-Restored</Alias>"));
                        // The restore controls are on the second tab, which must be selected
                        // before they are used.
                        Find<TabControl>(form, "tabControl1").SelectedTab = Find<TabPage>(form, "tabPage2");
                        Find<TextBox>(form, "tbRestoreFilename").Text = edited;
                        AnswerMessages(form, () => Click(form, "btnStartRestore"), DialogResult.Yes);
                        // rebootNeeded is a field of the form, read while the window is still
                        // open.
                        rebootNeeded = ((XriBackup)form).rebootNeeded;
                    });

                    Assert.Equal(original, File.ReadAllBytes(backup));
                    Assert.Equal(File.ReadAllBytes(edited), standIn.State.XriConfig);
                    Assert.Contains("<Alias>XRI-Restored</Alias>", Encoding.UTF8.GetString(standIn.State.XriConfig));
                    Assert.True(rebootNeeded);
                }
                finally
                {
                    File.Delete(backup);
                    File.Delete(edited);
                }
            }
        }

        /// <summary>
        /// When the XRI's configuration read goes unanswered, Start Backup says there is no
        /// configuration and writes no file.
        /// </summary>
        [Fact]
        public void BackupWithoutTheConfigurationWritesNoFile()
        {
            // This test checks the no-configuration path when the XRI does not answer.
            using (StandIn standIn = new StandIn(isXri: true))
            {
                MelderiaNetConnection conn = standIn.Connect();
                // The controller is stopped after the connection is made, so the configuration
                // read gets no answer.
                standIn.Controller.Stop();
                // GetTempFileName would create the file, but this path must not exist, so
                // File.Exists can show that nothing was written.
                string backup = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                string reported = null;
                RunWindow(new XriBackup(conn, Path.GetTempPath()), form =>
                {
                    Find<TextBox>(form, "tbBackupFilename").Text = backup;
                    // AnswerMessages returns the text of the message it closed, here a translation
                    // key.
                    reported = AnswerMessages(form, () => Click(form, "btnStartBackup"), DialogResult.OK);
                });

                Assert.Equal("@MelderiaConfigForm_KEY_55", reported);
                Assert.False(File.Exists(backup));
            }
        }

        /// <summary>
        /// A monitor's save of the XRI configuration is refused (NAK 12); the configuration window
        /// tells the user so (not as a failed save) and the XRI keeps its configuration.
        /// </summary>
        [Fact]
        public void ConfigurationSaveRefusedToAMonitorIsReportedAsNoPrivilege()
        {
            using (StandIn standIn = new StandIn(isXri: true))
            {
                standIn.State.UserRole = UserRolesEnum.MONITOR;
                byte[] original = standIn.State.XriConfig;
                string reported = null;
                // The window opens on its Configuration tab, where the alias field and the Save
                // button are.
                RunWindow(new XRIConfigForm(standIn.Connect(), (int)XRIConfigForm.XriTabType.Configuration, 0), form =>
                {
                    Find<TextBox>(form, "txtAlias").Text = "XRI-North";
                    reported = AnswerMessages(form, () => Click(form, "btnSave"), DialogResult.Yes);
                });

                Assert.Equal("@MelderiaConfigForm_KEY_13", reported);
                // The refused save must leave the XRI's configuration bytes unchanged.
                Assert.Equal(original, standIn.State.XriConfig);
            }
        }

        /// <summary>
        /// The grid's rows, each as its cells' values joined by '|'.
        /// </summary>
        private static string[] Cells(DataGridView grid)
        {
            // The grid's placeholder new row is skipped, and a null cell value joins as an empty
            // string.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
        }

        private static void LoadXriConfiguration(MelderiaConnection con)
        {
            // IsType fails the test if the reply is anything other than the configuration, such as
            // a NAK.
            CyritraXriConfigReturn reply = Assert.IsType<CyritraXriConfigReturn>(new CyritraTrans(con).SendWait(new CyritraGetConfig()));
            // Loading replaces the singleton, so callers must call GetInstance again afterwards,
            // as the first test does.
            XriConfiguration.Load(new MemoryStream(reply.config));
        }
    }
}
