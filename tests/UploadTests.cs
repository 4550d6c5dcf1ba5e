using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ControllerStandIn;
using CPFormsControlsLib.FileUpload;
using SytaDor;
using SytaDor.Connections;
using SytaDor.FileXfer.Ota;
using Trident;
using Xunit;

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
                    RunOnUiThread(() =>
                    {
                        using (MelderiaOtaFileUpload form = new MelderiaOtaFileUpload(conn, MelderiaOtaFileUpload.UPLOAD_TYPES.FIRMWARE))
                        {
                            form.Show();
                            Control tbFile = form.Controls.Find("tbFile", true).Single();
                            Button btnUpload = (Button)form.Controls.Find("btnUpload", true).Single();
                            Control lblStatus = form.Controls.Find("lblStatus", true).Single();

                            tbFile.Text = badPath;
                            btnUpload.PerformClick();
                            badStatus = lblStatus.Text;

                            tbFile.Text = goodPath;
                            btnUpload.PerformClick();
                            for (DateTime deadline = DateTime.Now.AddSeconds(10); lblStatus.Text != queued && DateTime.Now < deadline; )
                            {
                                Application.DoEvents();
                                Thread.Sleep(20);
                            }
                            goodStatus = lblStatus.Text;
                        }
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

        private static void RunOnUiThread(Action action)
        {
            Exception failure = null;
            Thread uiThread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            uiThread.Join();
            Assert.Null(failure);
        }
    }
}
