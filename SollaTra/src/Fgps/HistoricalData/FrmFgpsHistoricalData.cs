/*
 * Runs a one-shot download of a site's historical fast GPS data in a progress window, starting
 * when the form is first shown. A worker task follows a fixed pipeline: fetch the site
 * configuration, ask the user for an output path, have the site prepare the file, download it to a
 * temporary file, then either copy it out raw or decode and export it through the optional
 * exporter. Each stage advances the shared state field, which drives the status label and the rate
 * calculation, while progress callbacks from any thread feed a throttled display. All GUI work is
 * posted through BeginInvoke and skipped once closing has begun, and closing the form cancels the
 * token that every blocking wait observes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using CPFormsControlsLib;
using SytaDor;
using SytaDor.Connections;
using SytaDor.FileXfer;
using SytaDor.Fgps;
using SytaDor.Util;
using Trident;

namespace SollaTra.Fgps.HistoricalData
{
    public class FrmFgpsHistoricalData : Form
    {
        /// <summary>
        /// Outcome of one pipeline run; DoStart chooses a success message, a zero-length warning, a
        /// retry prompt or a silent close from these flags.
        /// </summary>
        private class DownloadHistoricDataResult
        {
            public bool IsSuccessful { get; set; }
            public string UserOutputPath { get; set; }
            public bool IsUserCancel { get; set; }
            public bool IsZeroLengthFile { get; set; }
        }

        /// <summary>
        /// DataFile is only filled when an exporter is set; the raw-copy path leaves it null and
        /// reports success alone.
        /// </summary>
        private class DecodeFileResults
        {
            public bool IsSuccessful { get; set; }
            public MelderiaFgpsHistDataFile DataFile { get; set; }
        }

        /// <summary>
        /// Limit in milliseconds on silence from the site while it prepares the file; each matching
        /// status message restarts the count.
        /// </summary>
        private const int PREP_TIMEOUT_MS = 5000;
        /// <summary>
        /// Folder created under the caller's default output path and used as the save dialog's
        /// starting folder.
        /// </summary>
        private const string DEFAULT_FGPSLOG_SUBFOLDER = "Fast GPS Historical Data Log Files";

        private MelderiaConnection con;
        private MelderiaFgpsHistDataExporter exporter;
        /// <summary>
        /// Current pipeline stage, written from the worker thread and read by the display and rate
        /// code; MoveToNextState steps it by its numeric value.
        /// </summary>
        private FgpsHistDataDownloadState state;
        private string fgpsSubfolderPath = string.Empty;
        /// <summary>
        /// Scheduler of the thread that built the form, used to run the save dialog on the GUI
        /// thread while the worker thread waits.
        /// </summary>
        private TaskScheduler GuiTaskScheduler;

        /// <summary>
        /// Holds the token source of each DoStart call, retries included, so all of them are
        /// disposed once the form has closed.
        /// </summary>
        private List<IDisposable> objectsToDisposeUponClose = new List<IDisposable>();

        //Time-limiting progress updates helps to avoid an endless barrage of messages to process.
        private const int PROGRESS_UPDATE_INTERVAL_MS = 1000;
        /// <summary>
        /// Restarted whenever the stage display is reset, so its elapsed time is the time spent in
        /// the current stage, which is the base for the rate and remaining-time estimates.
        /// </summary>
        private Stopwatch stopWatch = new Stopwatch();
        /// <summary>
        /// Newest progress pair reported by the current stage's callbacks; SetState clears it,
        /// MoveToNextState does not.
        /// </summary>
        private double lastProgress = 0;
        private double lastMax = 0;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first progress report always refreshes the display.
        /// </summary>
        private DateTime lastProgressDisplayUpdateDt;

        /// <summary>
        /// Set as soon as closing starts; every GUI-updating method checks it, so no label, bar or
        /// dialog is touched afterwards.
        /// </summary>
        private bool isFormClosing = false;

        private IContainer components = null;
        private Label lblStatus;
        private ProgressBar progressBar;
        private Button btnCancel;
        private System.Windows.Forms.Timer timerFileTransferStartTimeout;
        private BackgroundWorker backgroundWorker;
        private Label lblStats;

        /// <summary>
        /// Without an exporter the downloaded file is saved as it is.
        /// </summary>
        public FrmFgpsHistoricalData(MelderiaConnection con, string defaultOutputPath)
            : this(con, defaultOutputPath, null)
        {
        }

        /// <summary>
        /// The scheduler captured here is later used for the save dialog, so the form must be
        /// constructed on the GUI thread.
        /// </summary>
        public FrmFgpsHistoricalData(MelderiaConnection con, string defaultOutputPath, MelderiaFgpsHistDataExporter exporter)
        {
            InitializeComponent();

            this.con = con;
            this.exporter = exporter;
            GuiTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            // For example a default path of C:\Out gives C:\Out\Fast GPS Historical Data Log
            // Files, created if absent so the dialog can open in it.
            fgpsSubfolderPath = Path.Combine(defaultOutputPath, DEFAULT_FGPSLOG_SUBFOLDER);
            if (!Directory.Exists(fgpsSubfolderPath))
            {
                Directory.CreateDirectory(fgpsSubfolderPath);
            }
        }

        /// <summary>
        /// Starts the download pipeline; Shown is raised when the form is first displayed, so the
        /// work begins only once the window is visible.
        /// </summary>
        private void FrmFgpsHistoricalData_Shown(object sender, EventArgs e)
        {
            DoStart();
        }

        /// <summary>
        /// Moves to the enum value one above the current one, so which stage comes next depends on
        /// the enum's declared order; unlike SetState it keeps the last progress values.
        /// </summary>
        private void MoveToNextState()
        {
            state = state + 1;
            UpdateStateDisplay();
        }

        /// <summary>
        /// Jumps straight to a given stage and clears the stored progress; used at the start of
        /// each run and on completion.
        /// </summary>
        private void SetState(FgpsHistDataDownloadState state)
        {
            this.state = state;

            lastProgress = 0;
            lastMax = 0;

            UpdateStateDisplay();
        }

        /// <summary>
        /// Public and callable from any thread: off the GUI thread it re-posts itself with
        /// BeginInvoke and returns at once, so the worker never waits for the label to change.
        /// </summary>
        public void UpdateStateDisplay()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)UpdateStateDisplay);
            }
            else
            {
                if (!isFormClosing)
                {
                    lblStatus.Text = DownloadStateExt.Description(state);

                    // Resetting the bar, clearing the statistics and restarting the stopwatch
                    // together mean each stage's rate is measured from that stage's own start.
                    progressBar.Value = 0;

                    lblStats.Text = string.Empty;
                    stopWatch.Reset();
                    stopWatch.Start();
                }
            }
        }

        /// <summary>
        /// Called from transfer, decode and export callbacks on worker threads; the values are
        /// always stored, but the bar and statistics are redrawn at most about once per
        /// PROGRESS_UPDATE_INTERVAL_MS, so reports in between only overwrite the stored pair.
        /// </summary>
        private void UpdateProgress(double progress, double max)
        {
            //Save off the newest values
            lastProgress = progress;
            lastMax = max;

            if ((DateTime.Now - lastProgressDisplayUpdateDt).TotalMilliseconds > PROGRESS_UPDATE_INTERVAL_MS)
            {
                lastProgressDisplayUpdateDt = DateTime.Now;
                UpdateProgressBar();
                UpdateTransferRate();
            }
        }

        /// <summary>
        /// Percentage from the stored pair, rounded: 250 of 1000 bytes gives 25, and a max of 0
        /// gives 0 instead of dividing by zero.
        /// </summary>
        private void UpdateProgressBar()
        {
            //Calc progress pct; an empty file (max 0) shows none.
            int percentageCompleted = lastMax > 0 ? (int)Math.Round((lastProgress / lastMax) * 100) : 0;
            UpdateProgressBar(percentageCompleted);
        }

        /// <summary>
        /// Posts itself to the GUI thread when needed and sets the bar only while the form is not
        /// closing.
        /// </summary>
        private void UpdateProgressBar(int percentageCompleted)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => UpdateProgressBar(percentageCompleted)));
            }
            else
            {
                if (!isFormClosing)
                {
                    progressBar.Value = percentageCompleted;
                }
            }
        }

        /// <summary>
        /// Derives a rate for the current stage and an estimate of remaining time from the stored
        /// pair and the stopwatch; stages without a case below, such as Initializing and Completed,
        /// leave the statistics label as it is.
        /// </summary>
        private void UpdateTransferRate()
        {
            //Copy off to local variables in case the class member variables change while we are doing these calcs.
            double progress = lastProgress;
            double max = lastMax;

            bool performCalculations = false;
            double rate = 0;
            string rateUnits = string.Empty;

            switch (state)
            {
                // Byte-counting stages: 500000 bytes after 4 s gives 500000 / 4 / 1000 * 8 = 1000
                // Kb/s.
                case FgpsHistDataDownloadState.Preparing:
                case FgpsHistDataDownloadState.Downloading:
                case FgpsHistDataDownloadState.Decoding:
                    //Describing the download speed in Kb/s = Kilobits/second, where 1 Kb = 1000 bits.
                    //Calc Kb/s.  Round to nearest whole number
                    rate = Math.Round((progress / stopWatch.Elapsed.TotalSeconds / 1000) * 8, 0);
                    rateUnits = Translator.Lang.GetString("@FrmFgpsHistoricalData_Kbps");
                    performCalculations = true;
                    break;
                // In this stage progress counts superframes rather than bytes, so the rate is
                // superframes per second of stage time.
                case FgpsHistDataDownloadState.Exporting:
                    //Export rate measured in Superframes/sec.  Just round to the nearest Superframe.
                    rate = Math.Round(progress / stopWatch.Elapsed.TotalSeconds, 0);
                    rateUnits = Translator.Lang.GetString("@FrmFgpsHistoricalData_SuperframesPerSec");
                    performCalculations = true;
                    break;
                default:
                    performCalculations = false;
                    break;
            }

            if (performCalculations)
            {
                //Calc estimated time remaining in seconds
                double bytesRemaining = max - progress;
                // Remaining units divided by the average rate so far: 1500000 total with 500000
                // done in 4 s gives 1000000 / 125000 = 8 seconds.
                int totalSecondsRemaining = (int)Math.Round(bytesRemaining / (progress / stopWatch.Elapsed.TotalSeconds), 0);

                //Format the remaining seconds in a hours, minutes, and seconds format.
                TimeSpan timeRemaining = new TimeSpan(0, 0, 0, (int)totalSecondsRemaining);
                string timeRemainingStr = DateTimeHelper.GetElapsedTimeString(timeRemaining);

                UpdateTransferRate(rate, rateUnits, timeRemainingStr);
            }
        }

        /// <summary>
        /// Updates the on-screen display of transfer rate.
        /// </summary>
        /// <param name="rate">Transfer rate, in integer format.</param>
        /// <param name="rateUnits">Rate units, general format (i.e. kb/s)</param>
        /// <param name="timeRemainingStr">String-encoded estimate of time remaining.</param>
        private void UpdateTransferRate(double rate, string rateUnits, string timeRemainingStr)
        {
            // Same posting pattern as the other display methods; the translated format string
            // receives rate, units and remaining time as arguments 0, 1 and 2.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => UpdateTransferRate(rate, rateUnits, timeRemainingStr)));
            }
            else
            {
                if (!isFormClosing)
                {
                    lblStats.Text = string.Format(Translator.Lang.GetString("@FrmFgpsHistoricalData_TransferRateTime"), rate, rateUnits, timeRemainingStr);
                }
            }
        }

        /// <summary>
        /// Callable from any thread and more than once: it posts to the GUI thread and skips Close
        /// when closing is already under way.
        /// </summary>
        private void CloseForm()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)CloseForm);
            }
            else
            {
                if (!isFormClosing)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Starts one pipeline run on a thread-pool task; it runs again on the GUI thread for each
        /// retry, and each call gets its own token source and closing handler.
        /// </summary>
        private void DoStart()
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();

            // Registered before any work starts, so the source is disposed on FormClosed even if
            // the run never finishes.
            objectsToDisposeUponClose.Add(tokenSource);
            CancellationToken ct = tokenSource.Token;

            // Cancels this run's token as soon as the form starts closing, which ends whichever
            // blocking wait the worker is in; any exception from the cancel attempt is swallowed.
            FormClosingEventHandler unregisterFormCloseHandler = (sender, args) =>
            {
                try
                {
                    if (!ct.WaitHandle.SafeWaitHandle.IsClosed && !ct.IsCancellationRequested)
                        tokenSource.Cancel();
                }
                catch (Exception) { }
            };
            FormClosing += unregisterFormCloseHandler;

            // The token is also passed to StartNew, so a run cancelled before the pool starts it
            // never executes; TaskScheduler.Default keeps the blocking pipeline off the GUI
            // thread.
            Task downloadTask = Task.Factory.StartNew(() =>
            {
                try
                {
                    // SetState rather than MoveToNextState, so a retry restarts from Initializing
                    // with cleared progress.
                    SetState(FgpsHistDataDownloadState.Initializing);
                    DownloadHistoricDataResult result = DoDownloadHistoricData(ct);

                    if (result.IsSuccessful)
                    {
                        SetState(FgpsHistDataDownloadState.Completed);
                        DisplaySuccessMessage(result.UserOutputPath);
                    }
                    else
                    {
                        // A zero-length file gets a warning, any other failure a retry prompt, and
                        // a user cancel just closes the form.
                        if (result.IsZeroLengthFile && !result.IsUserCancel)
                            DisplayZeroLengthFileWarning();
                        else if (!result.IsUserCancel)
                            DisplayPromptForRetry(tokenSource.Token);
                        else
                            CloseForm();
                    }
                }
                catch (Exception)
                {
                    if (!ct.IsCancellationRequested && !ct.WaitHandle.SafeWaitHandle.IsClosed)
                        tokenSource.Cancel();

                    DisplayUnhandledExceptionError();
                }
                finally
                {
                    // Removed in every outcome, so handlers from finished runs do not pile up
                    // across retries.
                    FormClosing -= unregisterFormCloseHandler;
                }
            }, tokenSource.Token, TaskCreationOptions.None, TaskScheduler.Default);
        }

        /// <summary>
        /// Shows a generic error box, then closes; reached when the pipeline throws anything other
        /// than an OperationCanceledException, which DoDownloadHistoricData handles itself.
        /// </summary>
        private void DisplayUnhandledExceptionError()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)DisplayUnhandledExceptionError);
            }
            else
            {
                if (!isFormClosing)
                {
                    MessageBox.Show(this, Translator.Lang.GetString("@FrmFgpsHistoricalData_DownloadIssue"), Translator.Lang.GetString("@FrmFgpsHistoricalData_DownloadIssue_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CloseForm();
                }
            }
        }

        /// <summary>
        /// Reached when the site reported a file size of zero; warns and closes without offering a
        /// retry.
        /// </summary>
        private void DisplayZeroLengthFileWarning()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)DisplayZeroLengthFileWarning);
            }
            else
            {
                if (!isFormClosing)
                {
                    MessageBox.Show(this, Translator.Lang.GetString("@FrmFgpsHistoricalData_NoData"), Translator.Lang.GetString("@FrmFgpsHistoricalData_NoData_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    CloseForm();
                }
            }
        }

        /// <summary>
        /// Path.GetDirectoryName turns the chosen file path into the folder to open, for example
        /// C:\Out\log.bin becomes C:\Out.
        /// </summary>
        private void DisplaySuccessMessage(string userOutputPath)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => DisplaySuccessMessage(userOutputPath)));
            }
            else
            {
                if (!isFormClosing)
                {
                    MessageBox.Show(this, Translator.Lang.GetString("@FgpsDataLogDownloadSuccess"), Translator.Lang.GetString("@FgpsDataLogDownloadSuccess_Title"), MessageBoxButtons.OK);
                    Process.Start(Path.GetDirectoryName(userOutputPath)); //Open the folder directory in Windows Explorer so operator can find it.
                    CloseForm();
                }
            }
        }

        /// <summary>
        /// Also checks IsDisposed because this may run after the form is gone; a run whose token
        /// was already cancelled closes without asking.
        /// </summary>
        private void DisplayPromptForRetry(CancellationToken token)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => DisplayPromptForRetry(token)));
            }
            else
            {
                if (!isFormClosing && !IsDisposed)
                {
                    if(!token.IsCancellationRequested)
                    {
                        DialogResult result = MessageBox.Show(this, Translator.Lang.GetString("@FgpsDataLogDownloadFailure"), Translator.Lang.GetString("@FgpsDataLogDownloadFailure_Title"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                        // Yes starts a fresh run from the GUI thread with a new token source; No
                        // and Cancel both close the form.
                        if (result == DialogResult.Yes)
                            DoStart();
                        else
                            CloseForm();
                    }
                    else
                    {
                        CloseForm();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the stages in order, each only if the previous one produced a result and the token
        /// is not cancelled; the first empty result ends the chain with IsSuccessful false, which
        /// DoStart treats as a failure worth a retry unless a flag below says otherwise.
        /// </summary>
        private DownloadHistoricDataResult DoDownloadHistoricData(CancellationToken ct)
        {
            DownloadHistoricDataResult result = new DownloadHistoricDataResult();

            try
            {
                //CyritraGetConfig --> CyritraConfigReturn
                MelderiaConfig siteConfig = GetSiteConfig(ct);

                // A null config skips every later stage and the run ends as a plain failure.
                if (siteConfig != null && !ct.IsCancellationRequested)
                {
                    //Open "Save File" dialog and ask user for output file name
                    result.UserOutputPath = DoPromptUserForOutputPath(siteConfig.LOCAL_NET_ID, siteConfig.LOCAL_SITE_ID, ct);

                    // An empty path means the dialog was dismissed or not shown, and that, like a
                    // cancelled token at this point, is recorded as a user cancel rather than a
                    // failure.
                    if (!string.IsNullOrEmpty(result.UserOutputPath) && !ct.IsCancellationRequested)
                    {
                        MoveToNextState();

                        //CyritraFileXferReq --> CyritraFileXferPrepStatus (repeated)--> CyritraFileXferHdr
                        CyritraFileXferHdr hdr = DoPrepareFileForDownload(result.UserOutputPath, ct);

                        if (hdr != null && !ct.IsCancellationRequested)
                        {
                            // A header with FileSize 0 skips download and decode and is reported
                            // as an empty log instead of a failure.
                            if (hdr.FileSize > 0)
                            {
                                MoveToNextState();

                                //FilePacketReq --> FilePkt (repeated) --> FilePktComplete
                                TempFile tf = DoDownload(hdr, ct);

                                // A null temp file means the transfer failed or was cancelled; the
                                // run then ends as a plain failure.
                                if (tf != null && !ct.IsCancellationRequested)
                                {
                                    try
                                    {
                                        MoveToNextState();

                                        //Let MelderiaFgpsHistDataFile decipher what it needs from the tempFile
                                        DecodeFileResults decodeFileResults = DoDecodeFile(siteConfig, tf, result.UserOutputPath, ct);

                                        if (decodeFileResults.IsSuccessful && !ct.IsCancellationRequested)
                                        {
                                            // Without an exporter DoDecodeFile has already copied
                                            // the raw file to the chosen path, so no export stage
                                            // is entered and the run counts as successful.
                                            if (exporter != null && !ct.IsCancellationRequested)
                                            {
                                                MoveToNextState();
                                                result.IsSuccessful = DoFileExport(decodeFileResults.DataFile, result.UserOutputPath, ct);
                                            }
                                            else
                                            {
                                                //Even if it was completed, there was no file translation requiring a separate Completed state.
                                                result.IsSuccessful = true;
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        //Release this resource, no longer needed.
                                        tf?.Dispose();
                                    }
                                }
                            }
                            else
                            {
                                result.IsZeroLengthFile = true;
                            }
                        }
                    }
                    else
                    {
                        result.IsUserCancel = true;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // A cancelled wait in any stage unwinds to here and counts as a user cancel, so
                // DoStart closes the form without a retry prompt.
                result.IsSuccessful = false;
                result.IsUserCancel = true;
            }

            return result;
        }

        /// <summary>
        /// Sends one config request as a transaction and blocks until a state change releases the
        /// wait or the token is cancelled; cancellation throws OperationCanceledException up to
        /// DoDownloadHistoricData.
        /// </summary>
        private MelderiaConfig GetSiteConfig(CancellationToken ct)
        {
            MelderiaConfig config = null;

            //Send an CyritraGetConfig Message to the Site and wait for an CyritraConfigReturn
            ManualResetEventSlim mres = new ManualResetEventSlim(false);
            CyritraTrans trans = new CyritraTrans(con);

            // A rejection also releases the wait. In that case Received is not an CyritraConfigReturn,
            // so null is returned.
            TransStateHandler transStateChangeHandler = (sender, transState) =>
            {
                // Only TIMEOUT and RECEIVED release the wait; every other transaction state is
                // ignored here.
                switch (transState)
                {
                    case CyritraTransState.TIMEOUT:
                    case CyritraTransState.RECEIVED:
                        mres.Set();
                        break;
                }
            };
            trans.TransStateChange += transStateChangeHandler;

            try
            {
                trans.Send(new CyritraGetConfig());
                mres.Wait(ct);

                // A reply of any other type, or a null Received, leaves config null.
                if (trans.Received is CyritraConfigReturn configReturn)
                {
                    // The returned payload bytes are parsed by the MelderiaConfig constructor from
                    // a stream over them.
                    MemoryStream ms = new MemoryStream(configReturn.config);
                    config = new MelderiaConfig(ms);
                }
            }
            finally
            {
                //Release the other transaction state messages, no longer needed.
                trans.TransStateChange -= transStateChangeHandler;
                trans.Stop();
            }

            return config;
        }

        /// <summary>
        /// Opens the Save As dialog for the user.
        /// <para>This method will block execution until the user has closed the dialog.</para>
        /// </summary>
        /// <returns>The string-encoded path of the output file, as selected by  the user.</returns>
        public string DoPromptUserForOutputPath(int networkId, int siteId, CancellationToken ct)
        {
            // Callers must be off the GUI thread: the Wait below blocks until the GUI scheduler
            // runs the dialog task, which cannot happen while the GUI thread itself is blocked.
            string ret = string.Empty;

            //Open "Save File" dialog and ask user for output file name
            SaveFileDialog saveFileDlg = new SaveFileDialog()
            {
                CheckPathExists = true,
                AddExtension = true,
            };

            // Defaults for a raw binary download, replaced by the exporter's extension and
            // description when an exporter is set.
            string defaultExt = ".bin";
            string defaultFileDescription = "Binary File";

            if (exporter != null)
            {
                defaultExt = exporter.DefaultExtension;
                defaultFileDescription = exporter.DefaultFileDescription;
            }

            // With the defaults the filter is .bin (Binary File)|*.bin followed by an all-files
            // entry whose label comes from the translator.
            saveFileDlg.Filter = string.Format("{0} ({1})|*{0}|{2} (*.*)|*.*", defaultExt, defaultFileDescription, Translator.Lang.GetString("@AllFiles"));

            saveFileDlg.InitialDirectory = fgpsSubfolderPath;
            saveFileDlg.OverwritePrompt = true;
            saveFileDlg.ValidateNames = true;

            string networkSiteStr = string.Format(Translator.Lang.GetString("@FgpsDataLogSaveAsDefaultName_NetSite"), networkId, siteId);
            // The proposed name is the translated network/site prefix, a translated date-time
            // label and the current time in a translated format.
            string newFileName = networkSiteStr + Translator.Lang.GetString("@FgpsDataLogSaveAsDefaultName_DateTime") + DateTime.Now.ToString(Translator.Lang.GetString("@FgpsDataLogSaveAsDefaultName_MdyHms"));

            saveFileDlg.FileName = newFileName;

            //The dialog must be shown on the GUI thread; block until the user has closed it.
            Task.Factory.StartNew(() =>
            {
                // Skipped once closing has begun, leaving the result empty, which the caller
                // records as a user cancel.
                if(!isFormClosing)
                {
                    if (saveFileDlg.ShowDialog() == DialogResult.OK)
                    {
                        // Appends the expected extension when the chosen name lacks it, ignoring
                        // case: log becomes log.bin, while LOG.BIN is kept as it is.
                        if (!saveFileDlg.FileName.EndsWith(defaultExt, StringComparison.InvariantCultureIgnoreCase))
                            saveFileDlg.FileName = saveFileDlg.FileName + defaultExt;

                        ret = saveFileDlg.FileName;
                    }
                }
                
            }, ct, TaskCreationOptions.None, GuiTaskScheduler).Wait();

            // Empty when the dialog was cancelled or not shown.
            return ret;
        }

        /// <summary>
        /// Asks the site to prepare the log file and waits for the header whose MessageId matches
        /// the request; returns null if no header arrived before the timeout or cancellation, and
        /// the caller then checks the token itself.
        /// </summary>
        private CyritraFileXferHdr DoPrepareFileForDownload(string userDownloadPath, CancellationToken ct)
        {
            CyritraFileXferHdr hdr = null;

            //Need a way to force-reset the response timeout each time we get a progress message from the Site.
            ManualResetEventSlim mresCompletedSignal = new ManualResetEventSlim(false);
            // One-shot timer: with AutoReset false it fires once unless restarted, and status
            // messages restart it, so the limit applies to each gap between messages, not to the
            // whole preparation.
            System.Timers.Timer timer = new System.Timers.Timer(PREP_TIMEOUT_MS) { AutoReset = false };

            ElapsedEventHandler timeoutHander = (sender, args) =>
            {
                //Whether we timed out, were canceled, or just got the signal we were waiting for,
                //go ahead and signal that we're done here so we can return to the calling function.
                mresCompletedSignal.Set();
            };
            timer.Elapsed += timeoutHander;


            //Send an CyritraFileXferReq
            CyritraFileXferReq hdrReq = new CyritraFileXferReq() { FileType = 1033 };
            // Replies are matched by comparing their MessageId or FileId with this id, so traffic
            // for other requests on the shared connection is ignored.
            Tuuid fileStartId = hdrReq.MessageId;

            //Get the CyritraFileXferHdr reply, and a list of CyritraFileXferPrepStatus
            CyritraHandler receivedMessageHandler = (sender, msg) =>
            {
                // Once the signal is set, by the header, the timeout or the cleanup below, later
                // messages are ignored.
                if (!mresCompletedSignal.IsSet)
                {
                    if (msg.OpCode == CyritraFileXferHdr.OP_CODE)
                    {
                        hdr = msg as CyritraFileXferHdr;
                        if (hdr != null && hdr.MessageId.Equals(fileStartId))
                        {
                            timer.Stop();
                            mresCompletedSignal.Set();
                        }
                    }
                    else if (msg.OpCode == CyritraFileXferPrepStatus.OP_CODE && hdr != null && hdr.MessageId.Equals(fileStartId))
                    {
                        timer.Stop();
                        timer.Start();
                    }

                    // Each matching status restarts the timeout and feeds bytes copied against
                    // total size into the progress display.
                    CyritraFileXferPrepStatus prepStatus = msg as CyritraFileXferPrepStatus;
                    if (prepStatus != null && prepStatus.FileId.Equals(fileStartId))
                    {
                        timer.Stop();
                        timer.Start();
                        UpdateProgress(prepStatus.BytesCopied, prepStatus.TotalSize);
                    }
                }
            };
            // Subscribed before sending, so a fast reply cannot arrive unobserved.
            con.CyritraReceived += receivedMessageHandler;

            try
            {
                //Don't use the Transaction structure, because we might get a wide (and unknown) variety of CyritraFileXferPrepStatus "acks".
                con.Send(hdrReq);

                //Start the Response Timeout
                timer.Start();

                //Wait for completion, timeout, or cancel, whichever comes first.
                mresCompletedSignal.Wait(ct);
            }
            catch (OperationCanceledException) { }
            finally
            {
                //In all cases, kill the other threads cleanly.
                mresCompletedSignal.Set();
                // With the signal set just above, a handler call still in flight does nothing;
                // detaching both handlers and closing the timer leaves no callbacks behind.
                con.CyritraReceived -= receivedMessageHandler;
                timer.Elapsed -= timeoutHander;
                timer.Stop();
                timer.Close();
            }

            return hdr;
        }

        /// <summary>
        /// Download the actual binary file from the radio site.
        /// </summary>
        /// <param name="fileHeader"></param>
        /// <returns></returns>
        private TempFile DoDownload(CyritraFileXferHdr fileHeader, CancellationToken ct)
        {
            // Transfers the prepared file into a temporary file and returns it only if the
            // transfer reports success; returns null on failure, on cancellation or for a null
            // header.
            TempFile tf = null;

            //Download the file from the Site.
            if (fileHeader != null)
            {
                //Synchronize waiting until the transfer is complete.
                ManualResetEventSlim mres = new ManualResetEventSlim(false);
                FileTransfer ft = new FileTransfer(con, fileHeader, FileTransfer.FILE_DEST_TYPES.TempFile);

                //Register a progress update function
                int totalBytesDownloaded = 0;
                // Packet sizes are summed into a running total: packets of 512, 512 and 200 bytes
                // of a 1224-byte file report 512, 1024 and 1224.
                FileTransferPacketHandler packetRecdHandler = (bytesRecd, fileLen) =>
                {
                    totalBytesDownloaded += bytesRecd;
                    UpdateProgress(totalBytesDownloaded, fileLen);
                };
                ft.PacketReceived += packetRecdHandler;

                //Register the "done" update function
                FileTransferHandler transferCompleteHandler = () =>
                {
                    // The wait ends only through this handler or cancellation; success is judged
                    // afterwards from TransferSuccessful.
                    mres.Set();
                };
                ft.TransferCompleted += transferCompleteHandler;

                try
                {
                    ft.Start();
                    mres.Wait(ct);

                    if (ft.TransferSuccessful)
                    {
                        tf = ft.DownloadTempFile;
                    }
                }
                catch (OperationCanceledException) { }
                finally
                {
                    ft.PacketReceived -= packetRecdHandler;
                    ft.TransferCompleted -= transferCompleteHandler;

                    // The FileTransfer is stopped and disposed in every outcome; only its temp
                    // file, if any, is handed on to the caller.
                    ft.Stop();
                    ft.Dispose();
                }
            }

            return tf;
        }

        /// <summary>
        /// Turns the downloaded temp file into the run's output: with an exporter it is decoded
        /// into a MelderiaFgpsHistDataFile built from the site config, ready for the export stage,
        /// and without one it is copied unchanged to the chosen path. The temp file is disposed
        /// here in both cases.
        /// </summary>
        private DecodeFileResults DoDecodeFile(MelderiaConfig config, TempFile tf, string userOutputPath, CancellationToken ct)
        {
            DecodeFileResults ret = new DecodeFileResults();

            try
            {
                if (exporter != null)
                {
                    ret.DataFile = new MelderiaFgpsHistDataFile(config);

                    EventHandler<HistoricalDataFileProgressEventArgs> progressTranslator = (sender, e) =>
                    {
                        UpdateProgress(e.Progress, e.Max);
                    };
                    ret.DataFile.DecodeProgress += progressTranslator;

                    try
                    {
                        using (FileStream fs = new FileStream(tf.FilePath, FileMode.Open, FileAccess.Read))
                        {
                            // Decode runs as a separate pool task while this worker waits. Success
                            // here means the decode reported success and the token was not cancelled.
                            Task<bool> decodeTask = Task<bool>.Factory.StartNew(() => ret.DataFile.Decode(fs, ct), ct, TaskCreationOptions.None, TaskScheduler.Default);
                            // Blocks this worker until decoding ends; the file stream stays open
                            // for the whole decode because the using block encloses the wait.
                            decodeTask.Wait();

                            if (decodeTask.Result && !ct.IsCancellationRequested)
                                ret.IsSuccessful = true;
                            else
                                ret.IsSuccessful = false;
                        }
                    }
                    catch (OperationCanceledException) { ret.IsSuccessful = false; }
                    finally
                    {
                        ret.DataFile.DecodeProgress -= progressTranslator;
                    }
                }
                else
                {
                    // Overwriting is allowed because the save dialog, with OverwritePrompt set,
                    // has already asked the user before an existing file is chosen.
                    File.Copy(tf.FilePath, userOutputPath, true);
                    ret.IsSuccessful = true;
                }
            }
            finally
            {
                tf?.Dispose();
            }

            return ret;
        }

        /// <summary>
        /// Writes the decoded data to the chosen path, creating or truncating the file, with export
        /// progress forwarded to the display.
        /// </summary>
        private bool DoFileExport(MelderiaFgpsHistDataFile dataFile, string userOutputPath, CancellationToken ct)
        {
            bool ret = false;

            if (exporter != null)
            {
                using (FileStream fs = new FileStream(userOutputPath, FileMode.Create, FileAccess.Write))
                {
                    EventHandler<HistoricalDataFileProgressEventArgs> progressTranslator = (sender, e) =>
                    {
                        UpdateProgress(e.Progress, e.Max);
                    };
                    exporter.ExportProgress += progressTranslator;

                    try
                    {
                        Task<bool> decodeTask = Task<bool>.Factory.StartNew(() => exporter.Export(dataFile, fs, ct), ct, TaskCreationOptions.None, TaskScheduler.Default);
                        decodeTask.Wait();

                        // Once the export task has finished, success here depends only on whether
                        // the token was cancelled.
                        if (!ct.IsCancellationRequested)
                            ret = true;
                    }
                    finally
                    {
                        exporter.ExportProgress -= progressTranslator;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Cancel works through closing: FormClosing runs the handler added in DoStart, which
        /// cancels the current run's token.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            CloseForm();
        }

        /// <summary>
        /// Disposes every token source collected by DoStart, one per run including retries.
        /// </summary>
        private void FrmFgpsHistoricalData_FormClosed(object sender, FormClosedEventArgs e)
        {
            //dispose of all pertinent objects
            foreach(IDisposable d in objectsToDisposeUponClose)
                d.Dispose();
        }

        /// <summary>
        /// Attached in InitializeComponent, before DoStart adds its handler, so this runs first and
        /// sets the flag that stops all later GUI updates.
        /// </summary>
        private void FrmFgpsHistoricalData_FormClosing(object sender, FormClosingEventArgs e)
        {
            isFormClosing = true;
        }

        /// <summary>
        /// Disposes the designer components; token sources are handled separately in FormClosed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls from the localized resources and hooks Click, FormClosing,
        /// FormClosed and Shown; the Shown hook is what starts the download pipeline.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmFgpsHistoricalData));
            lblStatus = new Label();
            progressBar = new ProgressBar();
            btnCancel = new Button();
            timerFileTransferStartTimeout = new System.Windows.Forms.Timer(components);
            backgroundWorker = new BackgroundWorker();
            lblStats = new Label();
            SuspendLayout();
            // 
            // lblStatus
            // 
            resources.ApplyResources(lblStatus, "lblStatus");
            lblStatus.Name = "lblStatus";
            // 
            // progressBar
            // 
            resources.ApplyResources(progressBar, "progressBar");
            progressBar.Name = "progressBar";
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // timerFileTransferStartTimeout
            // 
            timerFileTransferStartTimeout.Interval = PREP_TIMEOUT_MS;
            // 
            // lblStats
            // 
            resources.ApplyResources(lblStats, "lblStats");
            lblStats.Name = "lblStats";
            // 
            // FrmFgpsHistoricalData
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lblStats);
            Controls.Add(btnCancel);
            Controls.Add(lblStatus);
            Controls.Add(progressBar);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmFgpsHistoricalData";
            ShowIcon = false;
            FormClosing += new FormClosingEventHandler(FrmFgpsHistoricalData_FormClosing);
            FormClosed += new FormClosedEventHandler(FrmFgpsHistoricalData_FormClosed);
            Shown += new EventHandler(FrmFgpsHistoricalData_Shown);
            ResumeLayout(false);
            PerformLayout();
        }
    }

}
