/*
 * Shows a grid of per-window status for one report channel, with the channel picked from a combo
 * box, and highlights cells through a set of filters. On load, a background worker builds and
 * starts a tracking controller, whose result decides whether the search panel is enabled or the
 * user is asked to retry. The controller's channel-added and channel-removed events are put on a
 * locked queue. A long-running loop drains that queue in batches and applies them to the combo box
 * on the UI thread, while frame-update events marshal themselves and repaint one column of the
 * grid. The issue, SUID and success-rate filters all live in filterSet and are reapplied after
 * each repaint, and the isFormClosing flag stops every UI path once closing begins.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CPFormsControlsLib.General;
using SytaDor;
using SytaDor.Connections;
using SytaDor.Fgps;
using SollaTra.Fgps.TrackingWindow.Filters;
using SollaTra.Properties;

namespace SollaTra.Fgps.TrackingWindow
{
    public partial class MelderiaFgpsRchTrackingForm : Form
    {
        /// <summary>
        /// Auto-pop delay for the per-cell tooltip, set again on each cell entry; 10000 ms keeps
        /// the tooltip up for ten seconds.
        /// </summary>
        const int TOOLTIP_DISPLAY_TIME_MS = 10000;

        /// <summary>
        /// Shown in the last-update labels when the superframe has no frame index (-1 or below) or
        /// its timestamp is DateTime.MinValue.
        /// </summary>
        private string NOT_AVAILABLE_STR = "N/A";
        #region Display Colors

        /// <summary>
        /// Each filter kind has its own highlight colour pair. SetCellUnassigned and
        /// controller_FrameUpdated use the unassigned and assigned pairs to paint cells before the
        /// filters run over them.
        /// </summary>
        private Color
            suidHighlightBackcolor = Color.LightBlue,
            suidHighlightForecolor = Color.Black,
            successRateHighlightBackcolor = Color.Gold,
            successRateHighlightForecolor = Color.Black,
            issueHighlightBackcolor = Color.Orange,
            issueHighlightForecolor = Color.Black,
            unassignedBackcolor = SystemColors.Window,
            unassignedForecolor = Color.LightGray,
            assignedBackcolor = SystemColors.Window,
            assignedForecolor = SystemColors.WindowText;

        #endregion

        /// <summary>
        /// Passed to each new controller in bwStart_DoWork; its LastKnowUserRole also decides which
        /// message a NAK start response produces.
        /// </summary>
        MelderiaNetConnection netCon;
        /// <summary>
        /// Replaced on every DoControllerStart retry; bwStart_DoWork unhooks and stops the previous
        /// instance before creating the next.
        /// </summary>
        MelderiaFgpsRChTrackingController mvcController;
        /// <summary>
        /// Supplies the application-level activate and deactivate events that drive the channel
        /// tooltip; they are unsubscribed in FormClosed.
        /// </summary>
        Main mainFrm;
        /// <summary>
        /// Captured on the UI thread in DoConstructor, so that work queued on it by the
        /// report-channel loop runs on that thread.
        /// </summary>
        TaskScheduler GuiTaskScheduler;

        /// <summary>
        /// Holds every active highlight filter. Issue filters are added at construction, and SUID
        /// and success-rate filters are added and removed from the search panel; every highlighting
        /// pass walks all of them in the set's order.
        /// </summary>
        MelderiaFgpsFilterSet filterSet = new MelderiaFgpsFilterSet();
        /// <summary>
        /// Repeater and slot given to the second constructor; -1 means none was given.
        /// HandleReportChAdded selects a channel automatically when its header carries this pair.
        /// </summary>
        int userLaunchedRepeaterId = -1;
        int userLaunchedSlotId = -1;
        /// <summary>
        /// Lets application reactivation reshow the channel tooltip only when this form was the
        /// active one.
        /// </summary>
        bool isFormActive = true;
        /// <summary>
        /// Starts at Minimized, so the first Resize with any other window state counts as a change
        /// and shows the tooltip.
        /// </summary>
        FormWindowState lastWinState = FormWindowState.Minimized;
        /// <summary>
        /// Default role used until DoConstructor reads the connection's role.
        /// </summary>
        SytaDor.UserRole.UserRolesEnum userRole = SytaDor.UserRole.UserRolesEnum.DISPATCHER;
        /// <summary>
        /// Channel add and remove events, filled under a lock on this queue by
        /// QueueReportChListChange and emptied in batches by ReportChListChangeWorker.
        /// </summary>
        Queue<MelderiaFgpsReportEventArg> pendingUpdates = new Queue<MelderiaFgpsReportEventArg>();

        /// <summary>
        /// Builds the designer controls first, because DoConstructor uses dgvFgpsRCStatus and must
        /// run on the UI thread to capture its scheduler.
        /// </summary>
        public MelderiaFgpsRchTrackingForm(Main mainFrm, MelderiaNetConnection netCon)
        {
            InitializeComponent();

            DoConstructor(mainFrm, netCon);
        }

        /// <summary>
        /// Opens the form preset to one channel. The ids are only stored here and are matched
        /// later, as channels arrive through HandleReportChAdded.
        /// </summary>
        public MelderiaFgpsRchTrackingForm(Main mainFrm, MelderiaNetConnection netCon, int repeaterId, int slotId)
            : this(mainFrm, netCon)
        {
            userLaunchedRepeaterId = repeaterId;
            userLaunchedSlotId = slotId;
        }

        /// <summary>
        /// Setup shared by both constructors: grid buffering, the UI scheduler, the connection and
        /// role, the main-window subscriptions, the queue-draining loop and the issue filters.
        /// </summary>
        void DoConstructor(Main mainFrm, MelderiaNetConnection netCon)
        {
            // Double buffering reduces flicker when a whole frame column is repainted on each
            // update.
            dgvFgpsRCStatus.SetDoubleBuffering(true);

            // FromCurrentSynchronizationContext needs the UI thread's context, which holds here
            // because this runs from the constructor.
            GuiTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            this.netCon = netCon;
            // Read once; the NAK handling in bwWorkerStart_RunWorkerCompleted uses this cached
            // value.
            userRole = netCon.LastKnowUserRole;

            this.mainFrm = mainFrm;
            mainFrm.ApplicationActivated += mainFrm_ApplicationActivated;
            mainFrm.ApplicationDeactivated += mainFrm_ApplicationDeactivated;

            // Runs the queue-draining loop on the default scheduler until isFormClosing becomes
            // true.
            Task.Factory.StartNew(ReportChListChangeWorker, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);

            // Issue filters exist from the start, so flagged windows are highlighted without any
            // user action.
            CreateIssueFilters();
        }

        /// <summary>
        /// Adds one error filter for each key from MelderiaFgpsWindowFlagsExt.GetKeys except None,
        /// all using the issue colour pair.
        /// </summary>
        public void CreateIssueFilters()
        {
            foreach (MelderiaFgpsWindowFlags flags in MelderiaFgpsWindowFlagsExt.GetKeys())
            {
                // None stands for no flag, so no filter is made for it.
                if (flags == MelderiaFgpsWindowFlags.None)
                    continue;

                MelderiaFgpsDisplayFilterError filter = new MelderiaFgpsDisplayFilterError
                {
                    Flags = flags,
                    HighlightBackcolor = issueHighlightBackcolor,
                    HighlightForecolor = issueHighlightForecolor
                };

                filterSet.AddFilter(filter);
            }
        }

        #region Form Event Handlers

        /// <summary>
        /// Both workers accept cancellation because FormClosed and the SUID clear button call
        /// CancelAsync on them.
        /// </summary>
        void FgpsTrackingFrm_Load(object sender, EventArgs e)
        {
            bwStart.WorkerSupportsCancellation = true;
            bwStart.WorkerReportsProgress = false;
            bwApplySuidFilter.WorkerSupportsCancellation = true;
            bwApplySuidFilter.WorkerReportsProgress = false;

            // Search controls stay disabled until the controller start completes.
            DoControllerStart();
        }

        /// <summary>
        /// Set at the start of FormClosing. Every UI handler, both worker completion handlers and
        /// the report-channel loop check it so they stop touching controls.
        /// </summary>
        bool isFormClosing = false;

        /// <summary>
        /// First display of the form is when the no-channel hint can first appear.
        /// </summary>
        void MelderiaFgpsRchTrackingForm_Shown(object sender, EventArgs e)
        {
            ShowRcComboToolTip();
        }

        /// <summary>
        /// Set by DoApplySuidFilter; after that the channel hint balloon is never shown again for
        /// this form.
        /// </summary>
        bool isSuppressRcTooltip = false;

        /// <summary>
        /// Hides any current balloon, then shows a new one at the combo box's bottom-right corner
        /// when the list is empty or nothing is selected. Nothing is shown while the info panel is
        /// visible, after suppression, or once closing has begun.
        /// </summary>
        void ShowRcComboToolTip()
        {
            /*
             * Invokation is required since this method can be called by the background thread
             * that handles the SytaDor event handling.
             */

            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has run the method.
                Invoke((MethodInvoker)ShowRcComboToolTip);
            }
            else
            {
                if (isFormClosing)
                    return;

                // Hiding first means a changed message replaces the old balloon, and that
                // suppression or the info panel also removes one already showing.
                HideRcComboToolTip();

                if (isSuppressRcTooltip || panelInfo.Visible)
                    return;

                string toolTipTitle = string.Empty;
                string toolTipText = string.Empty;

                // An empty list takes precedence over an empty selection, because with no items
                // nothing can be selected.
                if (cmbFgpsReportChannel.Items.Count == 0)
                {
                    toolTipTitle = Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_NoChannelsAllocatedTitle");
                    toolTipText = Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_NoChannelsAllocatedDesc");
                }
                else if (cmbFgpsReportChannel.SelectedItem == null && !isSuppressRcTooltip)
                {
                    toolTipTitle = Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_NoChannelSelectedTitle");
                    toolTipText = Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_NoChannelSelectedDesc");
                }

                if (!string.IsNullOrEmpty(toolTipTitle))
                {
                    toolTipRc.UseAnimation = true;
                    toolTipRc.UseFading = true;
                    toolTipRc.IsBalloon = true;
                    toolTipRc.ToolTipTitle = toolTipTitle;
                    toolTipRc.ToolTipIcon = ToolTipIcon.Info;
                    // Int32.MaxValue keeps the balloon open until HideRcComboToolTip removes it on
                    // move, deactivation, minimizing or closing.
                    toolTipRc.AutoPopDelay = Int32.MaxValue;

                    // The point is relative to the combo box, so the width and height put the
                    // balloon tip at its bottom-right corner.
                    toolTipRc.Show(toolTipText, cmbFgpsReportChannel, new Point(cmbFgpsReportChannel.Width, cmbFgpsReportChannel.Height));
                }
            }
        }

        /// <summary>
        /// Uses BeginInvoke, so a caller off the UI thread queues the hide and continues without
        /// waiting, unlike ShowRcComboToolTip.
        /// </summary>
        void HideRcComboToolTip()
        {
            /*
             * Invokation is required since this method can be called by the background thread
             * that handles the SytaDor event handling.
             */

            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)HideRcComboToolTip);
            }
            else
            {
                if (isFormClosing)
                    return;

                // Fading is turned off so the balloon disappears at once rather than fading out.
                toolTipRc.UseFading = false;

                toolTipRc.Hide(cmbFgpsReportChannel);
            }
        }

        void mainFrm_ApplicationActivated(object sender, EventArgs e)
        {
            // Only show RC Combobox tooltip when this form is the active one
            if (isFormActive)
                ShowRcComboToolTip();
        }

        /// <summary>
        /// Leaving the application always removes the balloon, whichever form is active.
        /// </summary>
        void mainFrm_ApplicationDeactivated(object sender, EventArgs e)
        {
            HideRcComboToolTip();
        }

        /// <summary>
        /// Activation records the state used by mainFrm_ApplicationActivated and reshows the hint
        /// if it still applies.
        /// </summary>
        void MelderiaFgpsRchTrackingForm_Activated(object sender, EventArgs e)
        {
            isFormActive = true;
            ShowRcComboToolTip();
        }

        void MelderiaFgpsRchTrackingForm_Deactivate(object sender, EventArgs e)
        {
            isFormActive = false;
            HideRcComboToolTip();
        }

        /// <summary>
        /// The balloon is dropped on each move; activation, resize end or a window-state change can
        /// bring it back.
        /// </summary>
        void MelderiaFgpsRchTrackingForm_Move(object sender, EventArgs e)
        {
            HideRcComboToolTip();
        }

        /// <summary>
        /// At the end of a resize, the balloon returns only when the whole combo box still fits
        /// inside the client area.
        /// </summary>
        void MelderiaFgpsRchTrackingForm_ResizeEnd(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                HideRcComboToolTip();
            }
            else
            {
                // Only show RC Combobox tooltip when user stops resizing and the combo box is visible
                if (IsControlVisible(cmbFgpsReportChannel))
                    ShowRcComboToolTip();
                else
                    HideRcComboToolTip();
            }
        }

        /// <summary>
        /// Resize fires many times during a drag, so only a change of window state, compared
        /// against lastWinState, shows or hides the balloon.
        /// </summary>
        void MelderiaFgpsRchTrackingForm_Resize(object sender, EventArgs e)
        {
            if (this.WindowState != lastWinState)
            {
                lastWinState = this.WindowState;

                if (this.WindowState == FormWindowState.Minimized)
                {
                    HideRcComboToolTip();
                }
                else
                {
                    // Only show RC Combobox tooltip when user changes form state (ie - un-minimize)
                    ShowRcComboToolTip();
                }
            }
        }

        /// <summary>
        /// Converts the control's origin to this form's client coordinates and returns true only
        /// when its whole rectangle is inside the client area. A combo box clipped by even one
        /// pixel returns false.
        /// </summary>
        bool IsControlVisible(Control control)
        {
            bool result = false;

            Point location = this.PointToClient(control.PointToScreen(Point.Empty));
            Rectangle controlRect = new Rectangle(location, control.Size);

            if (this.ClientRectangle.Contains(controlRect))
                result = true;

            return result;
        }

        #endregion

        #region Form Controller Start

        /// <summary>
        /// Disables the search panel and shows the wait cursor until
        /// bwWorkerStart_RunWorkerCompleted decides the outcome. It is also the retry path from
        /// that handler.
        /// </summary>
        void DoControllerStart()
        {
            panelSearchParameters.Enabled = false;
            UseWaitCursor = true;

            bwStart.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread. It replaces any existing controller with a new one hooked to
        /// this form, and the value returned by Start becomes the completion result.
        /// </summary>
        void bwStart_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = false;

            if (mvcController != null)
            {
                // Unhooking before Stop means events from the old controller no longer reach this
                // form once it is replaced.
                UnhookTrackingControllerEvents(mvcController);
                mvcController.Stop();
            }

            mvcController = new MelderiaFgpsRChTrackingController(netCon);
            HookTrackingControllerEvents(mvcController);

            // Start blocks this worker thread; its ControllerStartResponse is read in
            // bwWorkerStart_RunWorkerCompleted.
            e.Result = mvcController.Start();
        }

        /// <summary>
        /// Runs on the UI thread. When cancelled or closing it does nothing, so the wait cursor and
        /// disabled panel are left as they were.
        /// </summary>
        void bwWorkerStart_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && !isFormClosing)
            {
                UseWaitCursor = false;

                // Any response other than the three handled cases throws
                // ArgumentOutOfRangeException.
                switch ((MelderiaFgpsRChTrackingController.ControllerStartResponse)e.Result)
                {
                    case MelderiaFgpsRChTrackingController.ControllerStartResponse.SUCCESS:
                        panelSearchParameters.Enabled = true;
                        break;

                    // Admin and dispatcher roles only get an access-denied message; the form stays
                    // open with the search panel disabled. Other roles are asked whether to retry.
                    case MelderiaFgpsRChTrackingController.ControllerStartResponse.NAK:
                        if (userRole == SytaDor.UserRole.UserRolesEnum.ADMIN || userRole == SytaDor.UserRole.UserRolesEnum.DISPATCHER)
                        {
                            MessageBox.Show(this, Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_AccessDenied"));
                            return;
                        }

                        DialogResult result =
                            MessageBox.Show(this,
                                            Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_NoChannels"),
                                            Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_NoChannels_Title"),
                                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                        // Only Yes retries; No and Cancel both close the form.
                        if (result == DialogResult.Yes)
                        {
                            DoControllerStart();
                        }
                        else
                        {
                            Close();
                        }
                        break;

                    // A timeout gets the same retry-or-close choice as a NAK, but for every role.
                    case MelderiaFgpsRChTrackingController.ControllerStartResponse.TIMEOUT:
                        DialogResult timeoutResult =
                            MessageBox.Show(this,
                                            Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_DownloadFailed"),
                                            Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_DownloadFailed_Title"),
                                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                        if (timeoutResult == DialogResult.Yes)
                        {
                            DoControllerStart();
                        }
                        else
                        {
                            Close();
                        }
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Subscribes this form to one controller's events; a null controller is ignored.
        /// </summary>
        void HookTrackingControllerEvents(MelderiaFgpsRChTrackingController mvcController)
        {
            if (mvcController != null)
            {
                // Add and remove events only enqueue, and frame updates marshal themselves, so
                // these handlers may be raised from the controller's own threads.
                mvcController.ReportChAdded += controller_ReportChAdded;
                mvcController.ReportChRemoved += controller_ReportChRemoved;
                mvcController.FrameUpdated += controller_FrameUpdated;
            }
        }

        void UnhookTrackingControllerEvents(MelderiaFgpsRChTrackingController mvcController)
        {
            if (mvcController != null)
            {
                mvcController.ReportChAdded -= controller_ReportChAdded;
                mvcController.ReportChRemoved -= controller_ReportChRemoved;
                mvcController.FrameUpdated -= controller_FrameUpdated;
            }
        }

        /// <summary>
        /// Enqueues under the queue's lock. PulseAll wakes the loop from Monitor.Wait early, so the
        /// event does not wait out the one-second timeout.
        /// </summary>
        void QueueReportChListChange(MelderiaFgpsReportEventArg e)
        {
            lock (pendingUpdates)
            {
                pendingUpdates.Enqueue(e);
                Monitor.PulseAll(pendingUpdates);
            }
        }

        /// <summary>
        /// Each pass waits up to one second for a pulse, takes every queued event at once, posts
        /// one task that applies them in order on the UI thread, then sleeps another second.
        /// Channel changes are therefore applied in batches, roughly one to two seconds apart.
        /// </summary>
        void ReportChListChangeWorker()
        {
            while (!isFormClosing)
            {
                MelderiaFgpsReportEventArg[] dgResults = null;

                lock (pendingUpdates)
                {
                    // Wait releases the lock while waiting and takes it back before returning,
                    // whether it was woken by a pulse or by the 1000 ms timeout.
                    Monitor.Wait(pendingUpdates, 1000);
                    // Copying and clearing under the same lock means an event enqueued afterwards
                    // stays queued for the next pass.
                    dgResults = pendingUpdates.ToArray();
                    pendingUpdates.Clear();
                }

                // Runs on GuiTaskScheduler, so the combo box is touched only from the UI thread;
                // an empty batch does no UI work.
                Task.Factory.StartNew(() =>
                                      {
                                          if (dgResults.Length > 0)
                                          {
                                              // The combo box is disabled while the batch applies,
                                              // so the user cannot pick a channel in the middle of
                                              // a change.
                                              cmbFgpsReportChannel.Cursor = Cursors.WaitCursor;
                                              cmbFgpsReportChannel.Enabled = false;

                                              foreach (MelderiaFgpsReportEventArg e in dgResults)
                                              {
                                                  // Only added and removed arguments are handled; any
                                                  // other MelderiaFgpsReportEventArg in the batch is
                                                  // skipped.
                                                  var addedArg = e as MelderiaFgpsReportChAddedEventArgs;

                                                  if (addedArg != null)
                                                      HandleReportChAdded(addedArg);
                                                  else
                                                  {
                                                      var removedArg = e as MelderiaFgpsReportChRemovedEventArgs;

                                                      if (removedArg != null)
                                                          HandleReportChRemoved(removedArg);
                                                  }

                                                  // DoEvents lets the UI process pending messages
                                                  // between events of a long batch.
                                                  Application.DoEvents();
                                              }

                                              cmbFgpsReportChannel.Cursor = Cursors.Default;
                                              cmbFgpsReportChannel.Enabled = true;
                                          }
                                      }, CancellationToken.None, TaskCreationOptions.None, GuiTaskScheduler);

                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Only queues the event; the combo box is changed later in a batch by the loop.
        /// </summary>
        void controller_ReportChAdded(object sender, MelderiaFgpsReportChAddedEventArgs e)
        {
            QueueReportChListChange(e);
        }

        /// <summary>
        /// Runs on the UI thread from a batch. It adds each superframe the combo box does not
        /// already contain, selects one that matches the requested repeater and slot, then
        /// refreshes the hint and reruns any SUID search, because the new channel may hold that
        /// SUID.
        /// </summary>
        void HandleReportChAdded(MelderiaFgpsReportChAddedEventArgs e)
        {
            if (isFormClosing)
                return;

            // BeginUpdate and EndUpdate suspend repainting of the combo box while several items
            // are added.
            cmbFgpsReportChannel.BeginUpdate();

            foreach (MelderiaFgpsSuperframe superframe in e.SuperframeList)
            {
                if (!cmbFgpsReportChannel.Items.Contains(superframe))
                {
                    cmbFgpsReportChannel.Items.Add(superframe);

                    // Setting SelectedItem to a different item raises
                    // cmbFgpsReportChannel_SelectedIndexChanged, which rebuilds the grid for this
                    // channel.
                    if (userLaunchedRepeaterId.Equals(superframe.Header.Repeater) && userLaunchedSlotId.Equals(superframe.Header.Slot))
                    {
                        cmbFgpsReportChannel.SelectedItem = superframe;
                    }
                }
            }

            cmbFgpsReportChannel.EndUpdate();

            ShowRcComboToolTip();

            ApplyExistingSuidFilter();
        }

        void controller_ReportChRemoved(object sender, MelderiaFgpsReportChRemovedEventArgs e)
        {
            QueueReportChListChange(e);
        }

        /// <summary>
        /// Removes the item whose repeater and slot match the event. If it was the selected one,
        /// the selection is cleared and the info panel explains why using the event's reason.
        /// </summary>
        void HandleReportChRemoved(MelderiaFgpsReportChRemovedEventArgs e)
        {
            if (isFormClosing)
                return;

            bool refreshRequired = false;

            var itemsToRemove = new List<MelderiaFgpsSuperframe>();

            // Matches are collected first and removed afterwards, because Items cannot be changed
            // while it is being enumerated; the break keeps only the first match.
            foreach (MelderiaFgpsSuperframe superframe in cmbFgpsReportChannel.Items)
            {
                if (superframe.Header.Repeater.Equals(e.Repeater))
                {
                    if (superframe.Header.Slot.Equals(e.Slot))
                    {
                        itemsToRemove.Add(superframe);
                        break;
                    }
                }
            }

            cmbFgpsReportChannel.BeginUpdate();

            foreach(MelderiaFgpsSuperframe superframe in itemsToRemove)
            {
                // Selection is checked before Remove, since removing the selected item changes
                // what SelectedItem returns.
                object val = cmbFgpsReportChannel.SelectedItem;

                if (val != null && val.Equals(superframe))
                {
                    refreshRequired = true;
                }

                cmbFgpsReportChannel.Items.Remove(superframe);
            }

            cmbFgpsReportChannel.EndUpdate();

            if (refreshRequired)
            {
                // With the info panel now visible, ShowRcComboToolTip below shows no balloon even
                // though nothing is selected.
                cmbFgpsReportChannel.SelectedItem = null;

                panelInfo.Visible = true;

                // NONE_ASSIGNED and any unlisted reason share the resource-not-available text.
                switch (e.RemoveReason)
                {
                    case CyritraFgpsChannelRemoved.FgpsChRemoveReason.ALL_USERS_DEALLOCATED_OR_DISCONNECTED:
                        lblInfo.Text = Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_NoUsersOrLastUserDeallocated");
                        break;

                    case CyritraFgpsChannelRemoved.FgpsChRemoveReason.CHANNEL_ROLLOVER:
                        lblInfo.Text = Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_ChannelRollover");
                        break;

                    case CyritraFgpsChannelRemoved.FgpsChRemoveReason.REALLOCATED_TO_ANOTHER_USER:
                        lblInfo.Text = Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_FgpsReallocation");
                        break;

                    case CyritraFgpsChannelRemoved.FgpsChRemoveReason.NONE_ASSIGNED:
                        lblInfo.Text = Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_ResourceNotAvailable");
                        break;

                    default:
                        lblInfo.Text = Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_ResourceNotAvailable");
                        break;
                }
            }

            ShowRcComboToolTip();

            ApplyExistingSuidFilter();
        }

        /// <summary>
        /// Fills the last-update labels from the superframe; a null superframe leaves them
        /// unchanged. The frame index is zero-based and shown one-based, so a LastUpdatedFrame of 0
        /// shows 1 and -1 shows N/A.
        /// </summary>
        void UpdateLastValues(MelderiaFgpsSuperframe superframe)
        {
            if (superframe != null)
            {
                if (superframe.LastUpdatedFrame > -1)
                {
                    lblLastUpdatedFrameNumber.Text =
                        (superframe.LastUpdatedFrame + 1).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    lblLastUpdatedFrameNumber.Text = NOT_AVAILABLE_STR;
                }

                if (superframe.LastUpdateDt > DateTime.MinValue)
                {
                    // Invariant culture gives the same month/day/year and 24-hour layout on every
                    // locale.
                    lblLastUpdateDtValue.Text = superframe.LastUpdateDt.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    lblLastUpdateDtValue.Text = NOT_AVAILABLE_STR;
                }
            }
        }

        /// <summary>
        /// Shows the reallocating message in the info panel, or hides the panel. Hiding also
        /// removes any channel-removed message shown there. Invoke makes a caller off the UI thread
        /// wait until this is done.
        /// </summary>
        void ToggleReallocating(bool isReallocating)
        {
            /*
             * Invokation is required since this method can be called by the background thread
             * that handles the SytaDor event handling.
             */

            if (InvokeRequired)
            {
                MethodInvoker method = () => ToggleReallocating(isReallocating);

                Invoke(method);
            }
            else
            {
                if (isFormClosing)
                    return;

                if (isReallocating)
                {
                    lblInfo.Text = Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_Reallocating");
                    panelInfo.Visible = true;
                }
                else
                {
                    lblInfo.Text = String.Empty;
                    panelInfo.Visible = false;
                }
            }
        }

        /// <summary>
        /// Marshalled with BeginInvoke, and acts only when a channel is selected and the grid
        /// already has a row for each of its windows. For the selected channel it resets the
        /// updated frame's column to Unassigned, writes that frame's windows, reruns every filter
        /// on the column and updates the labels. An update for any other channel reruns the SUID
        /// search instead.
        /// </summary>
        void controller_FrameUpdated(object sender, MelderiaFgpsFrameUpdatedEventArgs e)
        {
            /*
             * Invokation is required since this method can be called by the background thread
             * that handles the SytaDor event handling.
             */

            if (InvokeRequired)
            {
                MethodInvoker method = () => controller_FrameUpdated(sender, e);

                BeginInvoke(method);
            }
            else
            {
                if (isFormClosing)
                    return;

                var superframe = cmbFgpsReportChannel.SelectedItem as MelderiaFgpsSuperframe;

                // The row count check avoids indexing rows that ResetGrid has not yet added for
                // this channel.
                if (superframe != null && dgvFgpsRCStatus.Rows.Count >= superframe.Header.TotalWindows)
                {
                    if (superframe.Header.Repeater.Equals(e.Repeater))
                    {
                        if (superframe.Header.Slot.Equals(e.Slot))
                        {
                            // The reallocating header flag is rechecked on each update, so the
                            // info panel follows changes to it.
                            ToggleReallocating(superframe.Header.HeaderFlags.HasFlag(FgpsHeaderFlag.Reallocating));

                            // Clear all the cells in the updated Frame
                            for (int i = 0; i < superframe.Header.TotalWindows; i++)
                            {
                                // The column is the frame number plus one because column 0 holds
                                // the window number; UpdatedFrame 0 maps to column 1, the first
                                // window column.
                                DataGridViewCell oldCell = dgvFgpsRCStatus.Rows[i].Cells[e.UpdatedFrame + 1];
                                SetCellUnassigned(oldCell);
                            }

                            // Update the updated Frame with new info.
                            foreach (MelderiaFgpsWindow window in superframe.GetFrame(e.UpdatedFrame))
                            {
                                // Rows are zero-based window numbers, so window 0 in frame 2 lands
                                // in row 0, column 3.
                                DataGridViewCell newCell = dgvFgpsRCStatus.Rows[window.WindowNumber].Cells[window.FrameNumber + 1];

                                newCell.Value = window.DisplayText;
                                // The Tag holds the window for ApplyFilterToCell and the cell
                                // tooltip; a null Tag marks an unassigned cell, which both skip.
                                newCell.Tag = window;
                                newCell.Style.BackColor = assignedBackcolor;
                                newCell.Style.ForeColor = assignedForecolor;
                            }

                            // Highlight any updated cells found from the existing filter set.

                            for (int i = 0; i < superframe.Header.TotalWindows; i++)
                            {
                                // The colours written above replace any highlight, so every cell
                                // in the column goes through all the filters again.
                                DataGridViewCell cell = dgvFgpsRCStatus.Rows[i].Cells[e.UpdatedFrame + 1];
                                ApplyAllFilters(cell);
                            }

                            UpdateLastValues(superframe);
                        }
                        else
                        {
                            // A SUID may have moved to another channel, so updates for other
                            // channels rerun the existing SUID search.
                            ApplyExistingSuidFilter();
                        }
                    }
                    else
                    {
                        ApplyExistingSuidFilter();
                    }
                }
            }
        }

        #endregion

        #region Search Parameters Panel

        void panelSearchParametersTitle_DoubleClick(object sender, EventArgs e)
        {
            ToggleSearchParamsSectionVisibility();
        }

        void panelToggleSearchParams_Click(object sender, EventArgs e)
        {
            ToggleSearchParamsSectionVisibility();
        }

        /// <summary>
        /// Starts true, matching the designer's expanded panel and its Collapse icon.
        /// </summary>
        bool isSearchParamsVisible = true;

        void ToggleSearchParamsSectionVisibility()
        {
            isSearchParamsVisible = !isSearchParamsVisible;

            SetSearchParamsSectionVisibility();
        }

        /// <summary>
        /// Keeps the panel's visibility and the toggle icon in step: Collapse shows while the panel
        /// is open, Expand while it is hidden.
        /// </summary>
        void SetSearchParamsSectionVisibility()
        {
            panelSearchParameters.Visible = isSearchParamsVisible;

            if (isSearchParamsVisible)
                panelToggleSearchParams.BackgroundImage = Resources.Collapse;
            else
                panelToggleSearchParams.BackgroundImage = Resources.Expand;
        }

        /// <summary>
        /// For a real channel it hides the info panel, reflects the reallocating flag, rebuilds one
        /// row per window, paints the filters, then calls PopulateSuperframe on a thread-pool
        /// thread. With no selection, the grid is emptied.
        /// </summary>
        void cmbFgpsReportChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowRcComboToolTip();

            var superframe = cmbFgpsReportChannel.SelectedItem as MelderiaFgpsSuperframe;

            if (superframe != null)
            {
                panelInfo.Visible = false;

                // Called after hiding the info panel, so it can show the panel again when the
                // channel is reallocating.
                ToggleReallocating(superframe.Header.HeaderFlags.HasFlag(FgpsHeaderFlag.Reallocating));

                ResetGrid(superframe.Header.TotalWindows);

                dgvFgpsRCStatus.ClearSelection();

                // ApplyFilter finds cells from the superframe's own window lists rather than from
                // cell Tags, so highlights can be placed on the freshly reset grid.
                ApplyAllFilters();

                // The controller call runs off the UI thread so the grid stays responsive while it
                // works.
                Task.Factory.StartNew(() =>
                                      {
                                          mvcController.PopulateSuperframe(superframe);
                                      }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
            }
            else
            {
                ResetGrid(0);
            }
        }

        /// <summary>
        /// Updates the labels from the current selection, clears all rows, then adds rowCount rows
        /// numbered from 1 in column 0. A rowCount of 0 leaves an empty grid, and window cells stay
        /// empty until a frame update fills them.
        /// </summary>
        void ResetGrid(int rowCount)
        {
            var superframe = cmbFgpsReportChannel.SelectedItem as MelderiaFgpsSuperframe;

            UpdateLastValues(superframe);

            dgvFgpsRCStatus.Rows.Clear();

            if (rowCount > 0)
            {
                dgvFgpsRCStatus.Rows.Add(rowCount);

                for (int i = 0; i < rowCount; i++)
                {
                    dgvFgpsRCStatus.Rows[i].Cells[0].Value = (i + 1);
                }
            }
        }

        /// <summary>
        /// Column 0 is skipped, so the window-number cells keep their own style.
        /// </summary>
        void ClearAllCellHighlights()
        {
            for (int i = 0; i < dgvFgpsRCStatus.Rows.Count; i++)
            {
                for (int j = 1; j < dgvFgpsRCStatus.Columns.Count; j++)
                {
                    ClearCellHighlight(dgvFgpsRCStatus.Rows[i].Cells[j]);
                }
            }
        }

        /// <summary>
        /// Colours return to the grid's DefaultCellStyle, not to the assigned or unassigned pairs.
        /// Clearing ErrorText removes the error glyph that error filters add.
        /// </summary>
        void ClearCellHighlight(DataGridViewCell cell)
        {
            cell.Style.BackColor = dgvFgpsRCStatus.DefaultCellStyle.BackColor;
            cell.Style.ForeColor = dgvFgpsRCStatus.DefaultCellStyle.ForeColor;
            cell.ErrorText = string.Empty;
        }

        /// <summary>
        /// Maps a window to its cell using the same row and column offset as
        /// controller_FrameUpdated.
        /// </summary>
        void SetWindowToFilter(MelderiaFgpsWindow window, MelderiaFgpsDisplayFilter filter, bool isScrollToCell = false)
        {
            SetCellToFilter(dgvFgpsRCStatus.Rows[window.WindowNumber].Cells[window.FrameNumber + 1], filter, isScrollToCell);
        }

        /// <summary>
        /// Paints the filter's colours; an error filter also sets ErrorText to the description of
        /// its flags. When asked to scroll, the cell's row moves to the top, and the grid also
        /// scrolls sideways if the cell is still off screen.
        /// </summary>
        void SetCellToFilter(DataGridViewCell cell, MelderiaFgpsDisplayFilter filter, bool isScrollToCell = false)
        {
            cell.Style.BackColor = filter.HighlightBackcolor;
            cell.Style.ForeColor = filter.HighlightForecolor;

            var filterErr = filter as MelderiaFgpsDisplayFilterError;

            if (filterErr != null)
            {
                cell.ErrorText = filterErr.Flags.Description();
            }

            if (isScrollToCell)
            {
                dgvFgpsRCStatus.FirstDisplayedScrollingRowIndex = cell.RowIndex;

                if (!cell.Displayed)
                    dgvFgpsRCStatus.FirstDisplayedCell = cell;
            }
        }

        /// <summary>
        /// Clears every highlight, then runs the filters over the selected superframe in set order.
        /// Where two filters match the same cell, the later one's colours remain.
        /// </summary>
        void ApplyAllFilters()
        {
            var superframe = cmbFgpsReportChannel.SelectedItem as MelderiaFgpsSuperframe;

            if (superframe != null)
            {
                ClearAllCellHighlights();

                foreach (MelderiaFgpsDisplayFilter filter in filterSet.GetAllFilters())
                {
                    ApplyFilter(superframe, filter);
                }
            }
        }

        /// <summary>
        /// Single-cell version used after frame updates. It tests the window in the cell's Tag
        /// instead of querying the superframe.
        /// </summary>
        void ApplyAllFilters(DataGridViewCell cell)
        {
            var superframe = cmbFgpsReportChannel.SelectedItem as MelderiaFgpsSuperframe;

            if (superframe != null)
            {
                ClearCellHighlight(cell);

                foreach (MelderiaFgpsDisplayFilter filter in filterSet.GetAllFilters())
                {
                    ApplyFilterToCell(cell, filter);
                }
            }
        }

        /// <summary>
        /// Cells without a window Tag are never highlighted. A SUID match also clears any error
        /// shown on the SUID text box.
        /// </summary>
        void ApplyFilterToCell(DataGridViewCell cell, MelderiaFgpsDisplayFilter filter)
        {
            var window = cell.Tag as MelderiaFgpsWindow;

            if (window != null)
            {
                if (filter is MelderiaFgpsDisplayFilterSuid)
                {
                    var suidFilter = (MelderiaFgpsDisplayFilterSuid)filter;

                    if (suidFilter.Suid.Equals(window.Suid))
                    {
                        SetCellToFilter(cell, filter);
                        errorProvider.SetError(txtSuid, String.Empty);
                    }
                }
                else if (filter is MelderiaFgpsDisplayFilterSuccessRate)
                {
                    var successFilter = (MelderiaFgpsDisplayFilterSuccessRate)filter;

                    // Both bounds are inclusive: a range of 50 to 80 matches rates of 50 and of
                    // 80.
                    if (window.SuccessRate >= successFilter.RangeMin && window.SuccessRate <= successFilter.RangeMax)
                    {
                        SetCellToFilter(cell, filter);
                    }
                }
                else if (filter is MelderiaFgpsDisplayFilterError)
                {
                    var errorFilter = (MelderiaFgpsDisplayFilterError)filter;

                    if (window.GetFlag(errorFilter.Flags))
                    {
                        SetCellToFilter(cell, filter);
                    }
                }
            }
        }

        /// <summary>
        /// Marks a cell as free. Clearing the Tag is what makes filters and tooltips ignore it.
        /// </summary>
        void SetCellUnassigned(DataGridViewCell cell)
        {
            cell.Value = "Unassigned";
            cell.Tag = null;
            cell.Style.BackColor = unassignedBackcolor;
            cell.Style.ForeColor = unassignedForecolor;
        }

        /// <summary>
        /// Asks the superframe for the windows that match each kind of filter and paints them. Only
        /// SUID results are sorted by frame and then window, and only the first of them is scrolled
        /// into view. A filter of any other type gives null and is ignored.
        /// </summary>
        void ApplyFilter(MelderiaFgpsSuperframe superframe, MelderiaFgpsDisplayFilter filter)
        {
            List<MelderiaFgpsWindow> result = null;
            bool scrollToCell = false;

            if (filter is MelderiaFgpsDisplayFilterSuid)
            {
                var suidFilter = (MelderiaFgpsDisplayFilterSuid)filter;
                result = superframe.GetWindowsBySuidList(suidFilter.Suid);

                // Order the results by Frame then Window
                result =
                    result.OrderBy(fw => fw.FrameNumber)
                          .ThenBy(fw => fw.WindowNumber)
                          .ToList();
            }
            else if (filter is MelderiaFgpsDisplayFilterSuccessRate)
            {
                var successFilter = (MelderiaFgpsDisplayFilterSuccessRate)filter;
                result = superframe.GetWindowsInSuccessRange(successFilter.RangeMin, successFilter.RangeMax);
            }
            else if (filter is MelderiaFgpsDisplayFilterError)
            {
                var errorFilter = (MelderiaFgpsDisplayFilterError)filter;
                result = superframe.GetWindowsWithError(errorFilter.Flags);
            }

            if (result != null)
            {
                foreach (MelderiaFgpsWindow window in result)
                {
                    // A reference comparison with the first sorted result, so only the earliest
                    // SUID hit scrolls. With hits at frame 3, window 1 and frame 0, window 5, the
                    // grid scrolls to frame 0, window 5.
                    scrollToCell = (filter is MelderiaFgpsDisplayFilterSuid) && (object)window == (object)result.First();

                    SetWindowToFilter(window, filter, scrollToCell);
                }
            }
        }

        void txtSuid_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                DoApplySuidFilter();
        }

        void btnApplySuidFilter_Click(object sender, EventArgs e)
        {
            DoApplySuidFilter();
        }

        /// <summary>
        /// Suppresses the channel hint for good, then checks the text: 1 to 16777215, the largest
        /// 24-bit value (2^24 − 1). Valid input adds the SUID filter and starts the channel search,
        /// unless a search is already running, in which case the input is ignored. Invalid input
        /// shows an error and removes any existing SUID filter.
        /// </summary>
        void DoApplySuidFilter()
        {
            isSuppressRcTooltip = true;
            // With suppression set, this call only hides the balloon.
            ShowRcComboToolTip();

            int suidInt;

            if (Int32.TryParse(txtSuid.Text, out suidInt) && suidInt >= 1 && suidInt <= 16777215)
            {
                errorProvider.SetError(txtSuid, String.Empty);

                if (!bwApplySuidFilter.IsBusy)
                {
                    grpFilterBySuid.Cursor = Cursors.WaitCursor;

                    var filter = new MelderiaFgpsDisplayFilterSuid
                    {
                        HighlightBackcolor = suidHighlightBackcolor,
                        HighlightForecolor = suidHighlightForecolor,
                        Suid = suidInt
                    };

                    filterSet.AddFilter(filter);

                    // The worker only finds the channel; highlighting happens in
                    // bwApplySuidFilter_RunWorkerCompleted through ApplyAllFilters.
                    bwApplySuidFilter.RunWorkerAsync(suidInt);
                }
            }
            else
            {
                errorProvider.SetError(txtSuid, Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_SuidOutOfRange"));
                filterSet.RemoveFilterByType(typeof(MelderiaFgpsDisplayFilterSuid));
            }
        }

        /// <summary>
        /// Reruns the channel search for the stored SUID. It does nothing when there is no SUID
        /// filter or a search is already running.
        /// </summary>
        void ApplyExistingSuidFilter()
        {
            var suidFilter = filterSet.GetFilter(typeof(MelderiaFgpsDisplayFilterSuid)) as MelderiaFgpsDisplayFilterSuid;

            if ((suidFilter != null) && !bwApplySuidFilter.IsBusy)
            {
                grpFilterBySuid.Cursor = Cursors.WaitCursor;

                bwApplySuidFilter.RunWorkerAsync(suidFilter.Suid);
            }
        }

        /// <summary>
        /// Runs on a worker thread; the controller's FindSuperframeResult becomes the completion
        /// result.
        /// </summary>
        void bwApplySuidFilter_DoWork(object sender, DoWorkEventArgs e)
        {
            var suid = (int)e.Argument;

            e.Result = mvcController.FindSuperframeForSuid(suid);
        }

        /// <summary>
        /// When the SUID is assigned, it finds the combo box item for the returned repeater and
        /// slot, switches to it if needed and reapplies all filters. When the SUID is not assigned,
        /// it shows an error naming the SUID. If no combo box item matches, nothing changes apart
        /// from the cursor.
        /// </summary>
        void bwApplySuidFilter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && !isFormClosing)
            {
                var searchSuperframe = (MelderiaFgpsRChTrackingController.FindSuperframeResult)e.Result;

                if (searchSuperframe.IsAssigned)
                {
                    // Iterate through the combo list for the new Report Channel and set current selected
                    MelderiaFgpsSuperframe targetSuperframe = null;

                    foreach (MelderiaFgpsSuperframe sf in cmbFgpsReportChannel.Items)
                    {
                        if (sf.Header.Repeater.Equals(searchSuperframe.Repeater))
                        {
                            if (sf.Header.Slot.Equals(searchSuperframe.Slot))
                            {
                                // Switching selection rebuilds the grid through
                                // cmbFgpsReportChannel_SelectedIndexChanged before ApplyAllFilters
                                // runs below.
                                if (sf != cmbFgpsReportChannel.SelectedItem)
                                    SwitchSelectedRch(searchSuperframe.Repeater, searchSuperframe.Slot);

                                targetSuperframe = sf;
                                break;
                            }
                        }
                    }

                    if (targetSuperframe != null)
                    {
                        errorProvider.SetError(txtSuid, String.Empty);

                        // Reapply existing filters to the newly selected Report Channel
                        ApplyAllFilters();
                    }
                }
                else
                {
                    errorProvider.SetError(txtSuid, string.Format(Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_NoReportChannel"), searchSuperframe.Suid));
                }

                grpFilterBySuid.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Requests cancellation of any running search, drops the SUID filter, repaints the
        /// remaining filters, then empties the text box and its error.
        /// </summary>
        void btnClearSuidFilter_Click(object sender, EventArgs e)
        {
            bwApplySuidFilter.CancelAsync();

            UseWaitCursor = true;
            filterSet.RemoveFilterByType(typeof(MelderiaFgpsDisplayFilterSuid));
            ApplyAllFilters();
            UseWaitCursor = false;

            txtSuid.Text = string.Empty;
            errorProvider.SetError(txtSuid, String.Empty);
        }

        /// <summary>
        /// Enter in either bound box applies the range, just as the button does.
        /// </summary>
        void successRate_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                DoAppplySuccessFilter();
        }

        void btnApplySuccessFilter_Click(object sender, EventArgs e)
        {
            DoAppplySuccessFilter();
        }

        /// <summary>
        /// Requires min to be no greater than max. The decimal values are cast to int, so a range
        /// of 90 to 100 highlights windows rated 90 through 100. An inverted pair shows an error on
        /// the min box and removes any existing success-rate filter.
        /// </summary>
        void DoAppplySuccessFilter()
        {
            Cursor = Cursors.WaitCursor;

            if (nudMinSuccessRate.Value <= nudMaxSuccessRate.Value)
            {
                errorProvider.SetError(nudMinSuccessRate, string.Empty);

                var filter = new MelderiaFgpsDisplayFilterSuccessRate();

                filter.HighlightBackcolor = successRateHighlightBackcolor;
                filter.HighlightForecolor = successRateHighlightForecolor;
                filter.RangeMin = (int)nudMinSuccessRate.Value;
                filter.RangeMax = (int)nudMaxSuccessRate.Value;

                filterSet.AddFilter(filter);
                ApplyAllFilters();
            }
            else
            {
                errorProvider.SetError(nudMinSuccessRate, Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_MinSuccessRate"));
                filterSet.RemoveFilterByType(typeof(MelderiaFgpsDisplayFilterSuccessRate));
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Both bounds are reset to 0, so applying again without edits gives a 0-to-0 range that
        /// matches only windows rated exactly 0.
        /// </summary>
        void btnClearSuccessFilter_Click(object sender, EventArgs e)
        {
            UseWaitCursor = true;
            filterSet.RemoveFilterByType(typeof(MelderiaFgpsDisplayFilterSuccessRate));
            ApplyAllFilters();
            UseWaitCursor = false;

            nudMinSuccessRate.Value = 0;
            nudMaxSuccessRate.Value = 0;
            errorProvider.SetError(nudMinSuccessRate, string.Empty);
        }

        #endregion

        #region DataGridView Event Handlers

        /// <summary>
        /// Header cells (index -1) and cells without a window Tag, including column 0, get no
        /// tooltip. Frame and window numbers are shown one-based.
        /// </summary>
        void dgvFgpsRCStatus_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                DataGridViewCell cell = dgvFgpsRCStatus.Rows[e.RowIndex].Cells[e.ColumnIndex];
                var window = cell.Tag as MelderiaFgpsWindow;
                var superframe = cmbFgpsReportChannel.SelectedItem as MelderiaFgpsSuperframe;

                if (window != null && superframe != null)
                {
                    string toolTipTitle = string.Format(Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_ToolTipTitle"), (window.FrameNumber + 1), (window.WindowNumber + 1));
                    string toolTipText = string.Format(Translator.Lang.GetString("@MelderiaFgpsRchTrackingForm_ToolTipText"),
                                                       window.SuccessRate,
                                                       window.NumberOfRequests,
                                                       window.NumberOfResponses);

                    toolTipCell.ToolTipTitle = toolTipTitle;
                    toolTipCell.AutoPopDelay = TOOLTIP_DISPLAY_TIME_MS;
                    // The text is attached to the whole grid control, since its built-in cell
                    // tooltips are turned off; leaving the cell removes it.
                    toolTipCell.SetToolTip(dgvFgpsRCStatus, toolTipText);
                }
            }
        }

        void dgvFgpsRCStatus_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            toolTipCell.RemoveAll();
        }

        #endregion

        #region Form Closing

        /// <summary>
        /// The balloon is hidden before the flag is set, because HideRcComboToolTip returns early
        /// once isFormClosing is true. The flag also ends the report-channel loop.
        /// </summary>
        void MelderiaFgpsRchTrackingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            HideRcComboToolTip();
            isFormClosing = true;
            Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// Teardown runs only if a controller was created: it cancels busy workers, unsubscribes
        /// from the main window and the controller, then stops the controller.
        /// </summary>
        void MelderiaFgpsRchTrackingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (mvcController != null)
            {
                if (bwStart.IsBusy)
                    bwStart.CancelAsync();

                if (bwApplySuidFilter.IsBusy)
                    bwApplySuidFilter.CancelAsync();

                mainFrm.ApplicationActivated -= mainFrm_ApplicationActivated;
                mainFrm.ApplicationDeactivated -= mainFrm_ApplicationDeactivated;

                UnhookTrackingControllerEvents(mvcController);

                mvcController.Stop();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Callable from any thread; off the UI thread it reposts itself with BeginInvoke. It
        /// selects the first item whose repeater and slot match. An unknown pair changes nothing,
        /// and a new selection rebuilds the grid through SelectedIndexChanged.
        /// </summary>
        public void SwitchSelectedRch(int repeaterId, int slotId)
        {
            if (!InvokeRequired)
            {
                foreach (object item in cmbFgpsReportChannel.Items)
                {
                    var superframe = item as MelderiaFgpsSuperframe;

                    if (superframe != null)
                    {
                        if (superframe.Header.Repeater.Equals(repeaterId))
                        {
                            if (superframe.Header.Slot.Equals(slotId))
                            {
                                cmbFgpsReportChannel.SelectedItem = superframe;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                MethodInvoker method = () => SwitchSelectedRch(repeaterId, slotId);

                BeginInvoke(method);
            }
        }

        #endregion
    }
}
