/*
 * Shows a form listing the voice prompts from VoicePrompt.GetVoicePromptDic and colours blue those
 * the device reports as replaced. The user can replace one prompt with a local file, or revert one
 * or all prompts to default, over the connection taken from the MelderiaNetConnection. On Shown
 * the form first asks the device for its replaced-prompt list and then builds the list view, so
 * item colouring depends on that order. Revert buttons send a delete request naming a prompt key
 * or "ALL", and on an ack they update nonDefaultPromptList through UpdateListView. Replace starts
 * a chunked MelderiaFileUpload whose shared byte and packet counters a timer renders into the
 * progress panel; if the header is refused, the file goes as one save message instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SytaDor;
using SytaDor.Connections;
using SytaDor.FileXfer;
using SytaDor.Util;
using SytaDor.Xri;

namespace SollaTra.XRI.DeviceControl
{
    public class XRIVoicePromptManager : Form
    {
        MelderiaNetConnection selConn = null;
        /// <summary>
        /// Connection that every request, transaction and upload in this form goes through; the
        /// parameterized constructor takes it from selConn.Con.
        /// </summary>
        MelderiaConnection con = null;
        /// <summary>
        /// Keys, matching the list items' Tag values, of prompts replaced on the device; filled
        /// from the device on Shown, then edited locally by UpdateListView, and read by
        /// UpdatePromptItemState for colouring.
        /// </summary>
        private List<String> nonDefaultPromptList = new List<String>();
        /// <summary>
        /// Maps prompt key to display name; item text comes from the values, and btnReplace_Click
        /// and the retry look keys up by display name.
        /// </summary>
        private Dictionary<String, String> dicPrompt = new Dictionary<String, String>();
        private delegate void CallProgressBarHandler(int sent);
        /// <summary>
        /// Running counts written by fileUpload_BytesUploaded and read by UpdateProgressBar on each
        /// timer tick.
        /// </summary>
        int totalBytesSent = 0;
        int totalPacketsSent = 0;
        /// <summary>
        /// Times the chunked transfer so UpdateProgressBar can derive rate and remaining time;
        /// reset and started in StartUpload, stopped on completion or close.
        /// </summary>
        protected Stopwatch sw = new Stopwatch();
        /// <summary>
        /// Created per upload; disposed by UpdateProgressBar once the bar is full, by the
        /// completion handler, after the legacy path, or on close.
        /// </summary>
        protected System.Threading.Timer updateTimer = null;
        private bool isClosing = false;
        /// <summary>
        /// Most recent upload; FormClosing stops it if one was started.
        /// </summary>
        private MelderiaFileUpload fileUpload = null;

        /// <summary>
        /// Selects how UpdateListView changes nonDefaultPromptList and which items it recolours.
        /// </summary>
        private enum currentProcess
        {
            Replace = 0,
            UseDefault = 1,
            AllUseDefault = 2,
        }

        /// <summary>
        /// Leaves selConn and con null; the overload below is the one that supplies the connection.
        /// </summary>
        public XRIVoicePromptManager()
        {
            InitializeComponent();
        }

        public XRIVoicePromptManager(MelderiaNetConnection selConn)
        {
            InitializeComponent();
            this.selConn = selConn;
            this.con = selConn.Con;
        }
        
        /// <summary>
        /// After a Yes, sends a delete request naming the selected item's key with a 10 s timeout
        /// and blocks the UI thread until the reply. Only a CyritraAck marks the prompt default in
        /// the list; any other reply that passes CheckAccess, or no reply, shows the failure
        /// message. No and Cancel both just return focus to the list.
        /// </summary>
        private void btnUseDefault_Click(object sender, EventArgs e)
        {
            if (this.lstVoicePrompt.SelectedItems.Count > 0)
            {
                DialogResult dr = MessageBox.Show(Translator.Lang.GetString("@Xri_VoicePrompt_KEY_3"), Translator.Lang.GetString("@Xri_VoicePrompt_KEY_2"), MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Yes)
                {
                    CyritraTrans trans = new CyritraTrans(con);
                    trans.SetTimeout(10000);
                    this.Cursor = Cursors.WaitCursor;
                    CyritraXriFileTypePromptDelete msgVoicePromtnDelete = new CyritraXriFileTypePromptDelete();
                    msgVoicePromtnDelete.VoicePromptFileName = this.lstVoicePrompt.SelectedItems[0].Tag.ToString();
                    MelderiaNetMsg response = trans.SendWait(msgVoicePromtnDelete);
                    // A privilege NAK makes CheckAccess false and closes the form, so neither
                    // branch below runs for it.
                    if (response != null && CheckAccess(response) == true)
                    {
                        this.Cursor = Cursors.Default;
                        if (response is CyritraAck)
                        {
                            UpdateListView(currentProcess.UseDefault);
                            MessageBox.Show(this, Translator.Lang.GetString("@Xri_VoicePrompt_KEY_17"));
                        }
                        else
                        {
                            MessageBox.Show(this, Translator.Lang.GetString("@Xri_VoicePrompt_KEY_18"));
                        }
                    }
                    else if (response == null)
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(this, Translator.Lang.GetString("@Xri_VoicePrompt_KEY_18"));
                    }
                }
                lstVoicePrompt.Focus();
            }
            else
            {
                MessageBox.Show(this, Translator.Lang.GetString("@Xri_VoicePrompt_KEY_14"));
            }
        }

        /// <summary>
        /// Same exchange as btnUseDefault_Click, but the name sent is "ALL" and no selection is
        /// needed; on an ack every list item is reverted locally.
        /// </summary>
        private void btnUseDefaultAll_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show(Translator.Lang.GetString("@Xri_VoicePrompt_KEY_1"),Translator.Lang.GetString("@Xri_VoicePrompt_KEY_2"), MessageBoxButtons.YesNoCancel);
            if (dr == DialogResult.Yes)
            {
                this.Cursor = Cursors.WaitCursor;
                CyritraTrans trans = new CyritraTrans(con);
                trans.SetTimeout(10000);
                CyritraXriFileTypePromptDelete msgVoicePromtnDelete = new CyritraXriFileTypePromptDelete();
                msgVoicePromtnDelete.VoicePromptFileName = "ALL";
                MelderiaNetMsg response = trans.SendWait(msgVoicePromtnDelete);
                if (response != null && CheckAccess(response) == true)
                {
                    this.Cursor = Cursors.Default;
                    if (response is CyritraAck)
                    {
                        UpdateListView(currentProcess.AllUseDefault);
                        MessageBox.Show(this, Translator.Lang.GetString("@Xri_VoicePrompt_KEY_15"));
                    }
                    else
                    {
                        MessageBox.Show(this, Translator.Lang.GetString("@Xri_VoicePrompt_KEY_16"));
                    }
                }
                else if (response == null)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(this, Translator.Lang.GetString("@Xri_VoicePrompt_KEY_16"));
                }
            }
        }

        /// <summary>
        /// After a Yes and a chosen file, resolves the selected item's display text back to its
        /// prompt key through dicPrompt and passes key and path to StartUpload. If two keys share
        /// one display name, the first entry found wins; a null or empty key starts nothing.
        /// </summary>
        private void btnReplace_Click(object sender, EventArgs e)
        {
            if (this.lstVoicePrompt.SelectedItems.Count > 0)
            {
                DialogResult dr = MessageBox.Show(Translator.Lang.GetString("@Xri_VoicePrompt_KEY_19"), Translator.Lang.GetString("@Xri_VoicePrompt_KEY_2"), MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Yes)
                {
                    OpenFileDialog openFileDlg = new OpenFileDialog();
                    openFileDlg.CheckFileExists = true;
                    openFileDlg.CheckPathExists = true;
                    openFileDlg.Filter = String.Format("{0} (*.*)|*.*", Translator.Lang.GetString("@Xri_VoicePrompt_KEY_5"));
                    if (openFileDlg.ShowDialog() == DialogResult.OK)
                    {
                        string prm = dicPrompt.FirstOrDefault(x => x.Value == this.lstVoicePrompt.SelectedItems[0].Text).Key;
                        if (prm != null && prm != String.Empty)
                        {
                            StartUpload(prm, openFileDlg.FileName);
                        }
                    }
                }
                lstVoicePrompt.Focus();
            }
            else
            {
                MessageBox.Show(this, Translator.Lang.GetString("@Xri_VoicePrompt_KEY_13"));
            }
        }

        /// <summary>
        /// Resets the counters, sizes the bar to the file and disables every control that could
        /// start another request or change the selection. It then starts the progress timer and
        /// stopwatch before the header is sent, so the first chunk is counted. The prompt key goes
        /// in fileName, while the completion handler reads origFilePath back as the file to resend
        /// on retry.
        /// </summary>
        private void StartUpload(String promtType, String prmFileName)
        {
            ResetProgress();
                        
            fileUpload = new MelderiaFileUpload(con, prmFileName, 32772);
            fileUpload.fileName = promtType;
            fileUpload.BytesUploaded += new BytesUploadedHandler(fileUpload_BytesUploaded);
            fileUpload.TransferComplete += new TransferCompleteHandler(fileUpload_TransferComplete);

            // Bar range is the file size in bytes, the unit fileUpload_BytesUploaded counts in.
            progressBarUpload.Maximum = (int)fileUpload.fileSize;
            progressBarUpload.Value = 0;

            totalBytesSent = 0;
            totalPacketsSent = 0;

            lblStatus.Text = Translator.Lang.GetString("@Xri_VoicePrompt_KEY_8");
                        
            this.btnReplace.Enabled = false;
            this.btnUseDefault.Enabled = false;
            this.btnUseDefaultAll.Enabled = false;
            this.lstVoicePrompt.Enabled = false;
                        
            // First tick comes after 500 ms, then one every 100 ms; ticks arrive on a thread-pool
            // thread, so UpdateProgressBar re-posts itself to the UI thread.
            updateTimer = new System.Threading.Timer(new TimerCallback(UpdateProgressBar), null, 500, 100);
            
            sw.Reset();
            sw.Start();
            // Lets the shown panel and the disabled buttons repaint before the header is sent.
            Application.DoEvents();

            // If SendFileHeader returns false, the chunked transfer is dropped. Its handlers are
            // detached so fileUpload_TransferComplete never runs for it. The whole file then goes
            // as one message, and progress comes from con.CyritraSent instead until it has gone;
            // then that handler and the progress timer, which fileUpload_TransferComplete would
            // have stopped, are released here.
            if (!fileUpload.SendFileHeader())
            {
                fileUpload.BytesUploaded -= new BytesUploadedHandler(fileUpload_BytesUploaded);
                fileUpload.TransferComplete -= new TransferCompleteHandler(fileUpload_TransferComplete);
                con.CyritraSent += new SytaDor.Connections.CyritraTransferProgress(con_CyritraSent);
                LegacyUpload(fileUpload);
                con.CyritraSent -= new SytaDor.Connections.CyritraTransferProgress(con_CyritraSent);
                updateTimer.Dispose();
            }
        }

        /// <summary>
        /// Adapts the TimerCallback signature to the parameterless overload.
        /// </summary>
        private void UpdateProgressBar(object obj)
        {
            UpdateProgressBar();
        }

        /// <summary>
        /// Shows rate in kilobits per second (bytes per second / 1000 * 8), bytes, packets, elapsed
        /// time and estimated remaining time. For example, 50,000 bytes after 2 s is 25,000 B/s,
        /// shown as 200; with a 150,000-byte file, 100,000 bytes remain, about 4 s. Once the count
        /// reaches the maximum, the bar is filled and the timer disposed, which ends the ticks.
        /// </summary>
        private void UpdateProgressBar()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(UpdateProgressBar));
                return;
            }

            this.lblUpload.Text = String.Format(Translator.Lang.GetString("@Xri_VoicePrompt_KEY_9"),
                Math.Round(((double)totalBytesSent / sw.Elapsed.TotalSeconds) / 1000 * 8, 0),
                totalBytesSent,
                totalPacketsSent,
                GetElapsedTimeString((int)Math.Round(sw.Elapsed.TotalSeconds, 0)),
                GetElapsedTimeString((int)Math.Round((double)(progressBarUpload.Maximum - totalBytesSent) / ((double)totalBytesSent / sw.Elapsed.TotalSeconds), 0))
                );

            // Value is clamped to the maximum because ProgressBar rejects a value above it.
            if (totalBytesSent < progressBarUpload.Maximum)
            {
                progressBarUpload.Value = totalBytesSent;
            }
            else
            {
                progressBarUpload.Value = progressBarUpload.Maximum;
                updateTimer.Dispose();
            }
            
            Application.DoEvents();
        }

        /// <summary>
        /// Splits seconds into hours, minutes and seconds and picks a format by the largest nonzero
        /// unit; the format receives seconds, then minutes, then hours. For example, 3,725 s gives
        /// min = 62 and hr = 1, so min becomes 2 and sec = 3,725 − 62 × 60 = 5; the hour format
        /// gets 5, 2, 1.
        /// </summary>
        private string GetElapsedTimeString(int sec)
        {
            int min = sec / 60;
            int hr = min / 60;
            min -= hr * 60;
            sec -= (min + hr * 60) * 60;

            string time = "";
            if (hr > 0)
            {
                time = String.Format(Translator.Lang.GetString("@Xri_VoicePrompt_KEY_10"), sec.ToString(), min.ToString(), hr.ToString());
            }
            else if (min > 0)
            {
                time = String.Format(Translator.Lang.GetString("@Xri_VoicePrompt_KEY_11"), sec.ToString(), min.ToString());
            }
            else
            {
                time = String.Format(Translator.Lang.GetString("@Xri_VoicePrompt_KEY_12"), sec.ToString());
            }
            return time;
        }

        /// <summary>
        /// Fallback when the header is refused: sends the whole file as one save message with a 15
        /// s timeout and blocks the UI thread until the reply, while con_CyritraSent advances the
        /// bar. fileUpload_TransferComplete is not attached on this path, so this method restores
        /// the controls and hides the panel itself, and it shrinks the form by the panel's height.
        /// </summary>
        private void LegacyUpload(MelderiaFileUpload fileUpload)
        {
            CyritraTrans trans = new CyritraTrans(con);
            trans.SetTimeout(15000);
            
            // Encoded here only to measure its size; SendWait below sends msgVoicePromt itself.
            MemoryStream buffer = new MemoryStream();
            CyritraXriFileTypePromptSave msgVoicePromt = new CyritraXriFileTypePromptSave(fileUpload.fileStream.ToArray());
            buffer.Write(con.MsgBuilder.Encode(msgVoicePromt));
            this.progressBarUpload.Value = 0;
            // In this path, con_CyritraSent counts bytes of the encoded message, so the bar's range is
            // switched to the encoded length.
            this.progressBarUpload.Maximum = (int)buffer.Length;

            MelderiaNetMsg response = trans.SendWait(msgVoicePromt);

            if (CheckAccess(response) == true)
            {
                ShowMelderiaResponse(response);
            }

            this.btnReplace.Enabled = true;
            this.btnUseDefault.Enabled = true;
            this.btnUseDefaultAll.Enabled = true;
            this.lstVoicePrompt.Enabled = true;
            this.pnlProgress.Visible = false;
            this.Height -= this.pnlProgress.Height;
        }

        private void ShowMelderiaResponse(MelderiaNetMsg response)
        {
        }

        /// <summary>
        /// Progress callback for the legacy path; it is re-posted to the UI thread when raised
        /// elsewhere. It adds each reported byte count to the bar and drops an increment that would
        /// pass the maximum rather than clamping it.
        /// </summary>
        void con_CyritraSent(object sender, int sent)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => { con_CyritraSent(sender, sent); }));
                return;
            }

            if ((progressBarUpload.Value + sent) <= progressBarUpload.Maximum)
            {
                progressBarUpload.Value += sent;
            }
        }

        /// <summary>
        /// Any failure offers a retry, but only while the form is not closing. FormClosing sets
        /// isClosing first. The upload raises this on the connection's or its timer's thread, so
        /// it re-posts itself to the UI thread, where the retry's upload starts.
        /// </summary>
        void fileUpload_TransferComplete(MelderiaFileUpload sender, bool TransferSuccessful)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => { fileUpload_TransferComplete(sender, TransferSuccessful); }));
                return;
            }

            // Stopping the clock and the timer first freezes the final figures before the panel is
            // hidden.
            sw.Stop();
            updateTimer.Dispose();

            // Read before sender is cleared so a retry can resend the same local file.
            string folderPath = sender.origFilePath;

            sender = null;
            HideProgressbar();
            if (TransferSuccessful)
            {
                // Marks the selected prompt as replaced; the selection is the one chosen for the
                // upload because the list stayed disabled during the transfer.
                UpdateListView(currentProcess.Replace);
            }
            else
            {
                if (isClosing == false)
                {
                    if (MessageBox.Show(Translator.Lang.GetString("@Xri_VoicePrompt_KEY_6"), Translator.Lang.GetString("@Xri_VoicePrompt_KEY_7"), MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        // Re-resolves the key from the current selection, as btnReplace_Click
                        // does.
                        string prm = dicPrompt.FirstOrDefault(x => x.Value == this.lstVoicePrompt.SelectedItems[0].Text).Key;
                        if (prm != null && prm != String.Empty)
                        {
                            StartUpload(prm, folderPath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The transfer's completion path calls this once it is on the UI thread; a call from any
        /// other thread is re-posted there before controls are touched.
        /// </summary>
        private void HideProgressbar()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(HideProgressbar));
                return;
            }
            this.pnlProgress.Visible = false;
            this.btnReplace.Enabled = true;
            this.btnUseDefault.Enabled = true;
            this.btnUseDefaultAll.Enabled = true;
            this.lstVoicePrompt.Enabled = true;
        }

        /// <summary>
        /// Its callers run on the UI thread; a call from any other thread is re-posted there before
        /// the list view is touched.
        /// </summary>
        private void UpdateListView(currentProcess process)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { UpdateListView(process); }));
                return;
            }

            switch (process)
            {
                case currentProcess.Replace:
                    {
                        // The key is added only once, so a repeated replace leaves a single entry.
                        if (this.lstVoicePrompt.SelectedItems.Count > 0)
                        {
                            ListViewItem item = this.lstVoicePrompt.SelectedItems[0];
                            if (!nonDefaultPromptList.Contains(item.Tag.ToString()))
                                nonDefaultPromptList.Add(item.Tag.ToString());
                            UpdatePromptItemState(item);
                        }
                        break;
                    }
                case currentProcess.UseDefault:
                    {
                        if (this.lstVoicePrompt.SelectedItems.Count > 0)
                        {
                            ListViewItem item = this.lstVoicePrompt.SelectedItems[0];
                            if (nonDefaultPromptList.Contains(item.Tag.ToString()))
                                nonDefaultPromptList.Remove(item.Tag.ToString());
                            UpdatePromptItemState(item);
                        }
                        break;
                    }
                case currentProcess.AllUseDefault:
                    {
                        // UpdatePromptItemState also sets btnUseDefault for each item, so the
                        // button ends disabled after the loop, since every listed key was just
                        // removed.
                        foreach (ListViewItem item in this.lstVoicePrompt.Items)
                        {
                            if (nonDefaultPromptList.Contains(item.Tag.ToString()))
                                nonDefaultPromptList.Remove(item.Tag.ToString());
                            UpdatePromptItemState(item);
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Treats bytesSent as the size of one chunk, adds it to the total and counts one packet. A
        /// single chunk larger than the bar's maximum pins the total at the maximum instead. For
        /// example, chunks of 1,000 on a 2,500-byte file give totals of 1,000, 2,000 and 3,000, and
        /// UpdateProgressBar clamps the last.
        /// </summary>
        private void fileUpload_BytesUploaded(long bytesSent, long totalBytes)
        {
            if ((int)bytesSent > progressBarUpload.Maximum)
            {
                totalBytesSent = progressBarUpload.Maximum;
            }
            else
            {
                totalBytesSent += (int)bytesSent;
            }
            totalPacketsSent++;
        }

        /// <summary>
        /// Clears the counters and shows the progress panel; StartUpload calls it on the UI thread,
        /// so the reset completes before new counts arrive.
        /// </summary>
        private void ResetProgress()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(ResetProgress));
                return;
            }

            this.progressBarUpload.Value = 0;
            this.pnlProgress.Visible = true;
            totalBytesSent = 0;
            totalPacketsSent = 0;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// GetVoicePromptList runs before the list is built so UpdatePrompListView can colour
        /// replaced prompts; it blocks the UI thread until the device replies.
        /// </summary>
        private void XRIVoicePromptManager_Shown(object sender, EventArgs e)
        {
            this.pnlProgress.Visible = false;
            GetVoicePromptList();
            
            dicPrompt = VoicePrompt.GetVoicePromptDic();
            UpdatePrompListView();
        }

        /// <summary>
        /// Adds one item per dicPrompt entry, with the display name as text and the key as both
        /// sub-item and Tag. UpdatePromptItemState also sets btnUseDefault, so afterwards the
        /// button follows the last item added.
        /// </summary>
        private void UpdatePrompListView()
        {
            foreach (var item in dicPrompt)
            {
                ListViewItem listItem = new ListViewItem(item.Value);
                listItem.SubItems.Add(item.Key);
                listItem.Tag = item.Key;
                UpdatePromptItemState(listItem);
                this.lstVoicePrompt.Items.Add(listItem);
            }
        }

        /// <summary>
        /// Asks the device for its replaced prompts and takes the returned list as
        /// nonDefaultPromptList. Any other reply leaves the list as it was, empty at first; no
        /// reply shows the error message; a privilege NAK closes the form through CheckAccess.
        /// </summary>
        private void GetVoicePromptList()
        {
            CyritraTrans trans = new CyritraTrans(con);
            CyritraXriVoicePromptListReq req = new CyritraXriVoicePromptListReq();

            MelderiaNetMsg response = trans.SendWait(req);
            if (response != null && CheckAccess(response) == true)
            {
                //Response : CyritraXriVoicePromptListResp
                if (response is CyritraXriVoicePromptListResp)
                {
                    CyritraXriVoicePromptListResp resp = (CyritraXriVoicePromptListResp)response;
                    nonDefaultPromptList = resp.VoicePromptList;
                }
            }
            else if (response == null)
            {
                MessageBox.Show(this, Translator.Lang.GetString("@Xri_VoicePrompt_KEY_4"));
            }
        }

        /// <summary>
        /// Only a NAK with reason code 12 counts as refused, and it also closes the form. Every
        /// other message, including other NAKs, returns true. Callers then test for CyritraAck
        /// themselves.
        /// </summary>
        private bool CheckAccess(MelderiaNetMsg msg)
        {
            bool result = true;
            if (msg is CyritraNak)
            {
                if (((CyritraNak)msg).NakReasonCode == CPFormsControlsLib.SiteControlReply.NAK_NO_PRIVILEGE)
                {
                    MessageBox.Show(Translator.Lang.GetString("@MelderiaConfigForm_KEY_13"));
                    result = false;
                    this.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// The handlers are detached and the progress timer disposed before StopUpload so that
        /// stopping raises no progress or retry prompt against a form that is closing, and no tick
        /// reaches it once it is gone.
        /// </summary>
        private void XRIVoicePromptManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            isClosing = true;
            if (fileUpload != null)
            {
                fileUpload.BytesUploaded -= new BytesUploadedHandler(fileUpload_BytesUploaded);
                fileUpload.TransferComplete -= new TransferCompleteHandler(fileUpload_TransferComplete);
                updateTimer.Dispose();
                sw.Stop();
                fileUpload.StopUpload();
            }
        }

        /// <summary>
        /// Blue marks a key found in nonDefaultPromptList and black a default one. btnUseDefault is
        /// enabled only for a replaced prompt, so selecting a default prompt disables reverting it.
        /// </summary>
        private void UpdatePromptItemState(ListViewItem item)
        {
            if (item != null)
            {
                if (nonDefaultPromptList.Contains(item.Tag.ToString()))
                {
                    this.btnUseDefault.Enabled = true;
                    item.ForeColor = Color.Blue;
                }
                else
                {
                    this.btnUseDefault.Enabled = false;
                    item.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Recolours the newly selected item and sets btnUseDefault for it; with MultiSelect off
        /// there is at most one selection.
        /// </summary>
        private void lstVoicePrompt_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lstVoicePrompt.SelectedItems.Count > 0)
            {
                UpdatePromptItemState(this.lstVoicePrompt.SelectedItems[0]);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private IContainer components;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnUseDefault;
        private System.Windows.Forms.Button btnUseDefaultAll;
        private System.Windows.Forms.Button btnReplace;
        private System.Windows.Forms.ListView lstVoicePrompt;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.ProgressBar progressBarUpload;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblUpload;
        
        /// <summary>
        /// Designer layout: lstVoicePrompt has MultiSelect off, so SelectedItems[0] elsewhere is
        /// the only selection, and the FormClosing and Shown handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XRIVoicePromptManager));
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnUseDefault = new System.Windows.Forms.Button();
            this.btnUseDefaultAll = new System.Windows.Forms.Button();
            this.btnReplace = new System.Windows.Forms.Button();
            this.lstVoicePrompt = new System.Windows.Forms.ListView();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.lblUpload = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.progressBarUpload = new System.Windows.Forms.ProgressBar();
            this.pnlButtons.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnUseDefault);
            this.pnlButtons.Controls.Add(this.btnUseDefaultAll);
            this.pnlButtons.Controls.Add(this.btnReplace);
            this.pnlButtons.Controls.Add(this.btnClose);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnUseDefault
            // 
            resources.ApplyResources(this.btnUseDefault, "btnUseDefault");
            this.btnUseDefault.Name = "btnUseDefault";
            this.btnUseDefault.UseVisualStyleBackColor = true;
            this.btnUseDefault.Click += new System.EventHandler(this.btnUseDefault_Click);
            // 
            // btnUseDefaultAll
            // 
            resources.ApplyResources(this.btnUseDefaultAll, "btnUseDefaultAll");
            this.btnUseDefaultAll.Name = "btnUseDefaultAll";
            this.btnUseDefaultAll.UseVisualStyleBackColor = true;
            this.btnUseDefaultAll.Click += new System.EventHandler(this.btnUseDefaultAll_Click);
            // 
            // btnReplace
            // 
            resources.ApplyResources(this.btnReplace, "btnReplace");
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // lstVoicePrompt
            // 
            resources.ApplyResources(this.lstVoicePrompt, "lstVoicePrompt");
            this.lstVoicePrompt.MultiSelect = false;
            this.lstVoicePrompt.Name = "lstVoicePrompt";
            this.lstVoicePrompt.UseCompatibleStateImageBehavior = false;
            this.lstVoicePrompt.View = System.Windows.Forms.View.List;
            this.lstVoicePrompt.SelectedIndexChanged += new System.EventHandler(this.lstVoicePrompt_SelectedIndexChanged);
            // 
            // pnlProgress
            // 
            this.pnlProgress.Controls.Add(this.lblUpload);
            this.pnlProgress.Controls.Add(this.lblStatus);
            this.pnlProgress.Controls.Add(this.progressBarUpload);
            resources.ApplyResources(this.pnlProgress, "pnlProgress");
            this.pnlProgress.Name = "pnlProgress";
            // 
            // lblUpload
            // 
            resources.ApplyResources(this.lblUpload, "lblUpload");
            this.lblUpload.Name = "lblUpload";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // progressBarUpload
            // 
            resources.ApplyResources(this.progressBarUpload, "progressBarUpload");
            this.progressBarUpload.Name = "progressBarUpload";
            // 
            // XRIVoicePromptManager
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlProgress);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.lstVoicePrompt);
            this.Name = "XRIVoicePromptManager";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.XRIVoicePromptManager_FormClosing);
            this.Shown += new System.EventHandler(this.XRIVoicePromptManager_Shown);
            this.pnlButtons.ResumeLayout(false);
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
