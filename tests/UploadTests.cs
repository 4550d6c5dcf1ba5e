using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ControllerStandIn;
using CPFormsControlsLib.FileUpload;
using CPFormsControlsLib.Firmware;
using SytaDor;
using SytaDor.Connections;
using SytaDor.FileXfer.Ota;
using Trident;
using Xunit;
using static SollaTra.Tests.FormRunner;

namespace SollaTra.Tests
{
    public class UploadTests
    {
        /// <summary>
        /// Site Control > Upload > OTA Firmware File, as its window runs it: a file whose header
        /// CRC does not match is refused before anything reaches the controller; a good file goes
        /// up in blocks and is queued for the radios under the name the upload gave it.
        /// </summary>
        [Fact]
        public void OtaFirmwareWindowRefusesABadHeaderThenUploadsAndQueuesAGoodFile()
        {
            using (StandIn standIn = new StandIn())
            {
                MelderiaNetConnection conn = standIn.Connect();
                byte[] good = EnhancedFirmwareFile(Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray());
                byte[] bad = (byte[])good.Clone();
                bad[13] ^= 0xFF;
                string goodPath = Path.GetTempFileName();
                string badPath = Path.GetTempFileName();
                File.WriteAllBytes(goodPath, good);
                File.WriteAllBytes(badPath, bad);
                string badStatus = null;
                string goodStatus = null;
                string queued = Translator.Lang.GetString("@MelderiaOtaFileUpload_KEY_8");
                try
                {
                    RunWindow(new MelderiaOtaFileUpload(conn, MelderiaOtaFileUpload.UPLOAD_TYPES.FIRMWARE), form =>
                    {
                        Find<Control>(form, "tbFile").Text = badPath;
                        Click(form, "btnUpload");
                        badStatus = Find<Control>(form, "lblStatus").Text;
                        goodStatus = Upload(form, goodPath, queued);
                    });

                    Assert.Equal(Translator.Lang.GetString("@MelderiaOtaFileUpload_KEY_5"), badStatus);
                    Assert.Equal(queued, goodStatus);
                    UploadedFile uploaded = Assert.Single(standIn.State.UploadedFiles);
                    Assert.Equal(CyritraNewOtaFile.OP_CODE, uploaded.FileType);
                    Assert.Equal(good, uploaded.Content);
                    Assert.Equal(new[] { uploaded.FileName }, standIn.State.OtaQueue);
                }
                finally
                {
                    File.Delete(goodPath);
                    File.Delete(badPath);
                }
            }
        }

        /// <summary>
        /// Site Control > Upload > OTA Codeplug File: the file goes up as a new OTA codeplug file
        /// and is queued for the radios under the name the upload gave it.
        /// </summary>
        [Fact]
        public void OtaCodeplugWindowUploadsTheFileAndQueuesItForTheRadios()
        {
            using (StandIn standIn = new StandIn())
            {
                MelderiaNetConnection conn = standIn.Connect();
                byte[] codeplug = Enumerable.Range(0, 2500).Select(i => (byte)(i * 3)).ToArray();
                string path = TempFile(codeplug);
                string queued = Translator.Lang.GetString("@MelderiaOtaCodeplugUpload_KEY_5");
                string status = null;
                try
                {
                    RunWindow(new MelderiaOtaCodeplugUpload(conn), form => status = Upload(form, path, queued));
                }
                finally
                {
                    File.Delete(path);
                }

                Assert.Equal(queued, status);
                UploadedFile uploaded = Assert.Single(standIn.State.UploadedFiles);
                Assert.Equal(CyritraNewOtaCodeplugFile.OP_CODE, uploaded.FileType);
                Assert.Equal(codeplug, uploaded.Content);
                Assert.Equal(new[] { uploaded.FileName }, standIn.State.OtaCodeplugQueue);
            }
        }

        /// <summary>
        /// Site Control > Upload > Properties Change File, with the site version Main passes: a
        /// file that changes nothing is applied without a reboot and the window takes another; a
        /// file that changes a value requires a reboot, and the site's configuration then holds it.
        /// </summary>
        [Fact]
        public void PropertiesFileThatChangesAValueRequiresARebootAndTheChangeComesBack()
        {
            using (StandIn standIn = new StandIn())
            {
                MelderiaNetConnection conn = standIn.Connect();
                Assert.True(conn.UpdateMelderiaInfo());
                string unchanged = TempFile(Encoding.UTF8.GetBytes("LOCAL_NET_ID=100\n"));
                string changed = TempFile(Encoding.UTF8.GetBytes("LOCAL_NET_ID=200\n"));
                string applied = Translator.Lang.GetString("@MelderiaPropertiesFileUpload_KEY_7");
                string rebootRequired = Translator.Lang.GetString("@MelderiaPropertiesFileUpload_KEY_6");
                MelderiaPropertiesFileUpload upload = new MelderiaPropertiesFileUpload(conn.Con, (ulong)conn.LastKnownMelderiaInfo.GetMelderiaVersionLong);
                string unchangedStatus = null;
                bool isRebootRequiredAfterUnchanged = true;
                string changedStatus = null;
                try
                {
                    RunWindow(upload, form =>
                    {
                        unchangedStatus = Upload(form, unchanged, applied);
                        isRebootRequiredAfterUnchanged = upload.IsRebootRequired;
                        changedStatus = Upload(form, changed, rebootRequired);
                    });
                }
                finally
                {
                    File.Delete(unchanged);
                    File.Delete(changed);
                }

                Assert.Equal(applied, unchangedStatus);
                Assert.False(isRebootRequiredAfterUnchanged);
                Assert.Equal(rebootRequired, changedStatus);
                Assert.True(upload.IsRebootRequired);
                Assert.True(conn.UpdateConfiguration());
                Assert.Equal(200, conn.LastKnownConfiguration.LOCAL_NET_ID);
            }
        }

        /// <summary>
        /// Site Control > Firmware, then the upgrade as Main's ff_FormClosed runs it: the window
        /// lists the controller's firmware files, a removed one leaves the list, and the upgrade to
        /// another is acknowledged, reported successful and run by the controller.
        /// </summary>
        [Fact]
        public void FirmwareWindowListsAndRemovesFilesAndTheUpgradeIsAcknowledged()
        {
            using (StandIn standIn = new StandIn())
            {
                MelderiaNetConnection conn = standIn.Connect();
                Assert.True(conn.UpdateConfiguration());
                standIn.State.StoreUpload(CyritraFirmwareFileUpload.OP_CODE, "controller-1.bin", new byte[] { 1 });
                standIn.State.StoreUpload(CyritraFirmwareFileUpload.OP_CODE, "controller-2.bin", new byte[] { 2 });
                MelderiaFirmwareForm firmware = new MelderiaFirmwareForm(conn);
                List<object> listed = null;
                List<object> listedAfterRemove = null;
                RunWindow(firmware, form =>
                {
                    ListBox lbFirmware = (ListBox)Find<Control>(form, "lbFirmware");
                    listed = lbFirmware.Items.Cast<object>().ToList();
                    lbFirmware.SelectedItem = "controller-1.bin";
                    AnswerMessages(form, () => Click(form, "btnRemove"), DialogResult.Yes);
                    listedAfterRemove = lbFirmware.Items.Cast<object>().ToList();
                    lbFirmware.SelectedItem = "controller-2.bin";
                    AnswerMessages(form, () => Click(form, "btnUpgrade"), DialogResult.Yes);
                });
                Assert.Equal(new object[] { "controller-1.bin", "controller-2.bin" }, listed);
                Assert.Equal(new object[] { "controller-2.bin" }, listedAfterRemove);
                Assert.True(firmware.IsFirmwareUpgrade);

                MelderiaFirmwareUpgradeStatus upgrade = new MelderiaFirmwareUpgradeStatus(conn.Con, firmware.FirmwareUpgradeFileName, conn.LastKnownConfiguration, false);
                RunWindow(upgrade, form => PumpUntil(() => Find<Control>(form, "btnClose").Enabled, "upgrade ended"));

                Assert.True(upgrade.IsUpgradeSuccessful);
                Assert.Equal("controller-2.bin", standIn.State.RunningFirmware);
            }
        }

        /// <summary>
        /// Types the path into the upload window, clicks Upload and waits (up to 10 s) for the
        /// status the upload ends with; gives the status shown.
        /// </summary>
        private static string Upload(Form form, string path, string endStatus)
        {
            Find<Control>(form, "tbFile").Text = path;
            Click(form, "btnUpload");
            Control lblStatus = Find<Control>(form, "lblStatus");
            PumpUntil(() => lblStatus.Text == endStatus, "upload ended");
            return lblStatus.Text;
        }

        private static string TempFile(byte[] content)
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, content);
            return path;
        }

        /// <summary>
        /// An enhanced radio firmware file: the type byte, version, body length, body CRC-32 and
        /// the CRC-16 of those header bytes, then the body.
        /// </summary>
        private static byte[] EnhancedFirmwareFile(byte[] body)
        {
            MemoryStream file = new MemoryStream();
            file.WriteByte(ObFirmwareFileMatrixEnhanced.FILE_TYPE);
            ByteShift.PutUint32(0x01020304, file);
            ByteShift.PutUint32(body.Length, file);
            ByteShift.PutUint32(ByteShift.GetCrc32(body), file);
            ByteShift.PutUint16(ByteShift.GetCrc16CCITT(file.ToArray()), file);
            file.Write(body, 0, body.Length);
            return file.ToArray();
        }
    }
}
