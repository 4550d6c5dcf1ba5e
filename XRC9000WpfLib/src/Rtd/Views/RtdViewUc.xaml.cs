using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Markup;
using XRC9000WpfLib.Rtd.Views;
using XRC9000WpfLib.Rtd.DataProviders;
using XRC9000WpfLib.Rtd.ViewModels;
using XRC9000WpfLib.Rtd.Adorners;
using System.Windows.Threading;
using SytaDor.Util.ComEnum;
using XRC9000WpfLib.Util;

namespace XRC9000WpfLib.Rtd.Views
{
    /// <summary>
    /// Interaction logic for RtdViewUc.xaml
    /// </summary>
    public partial class RtdViewUc : UserControl
    {
        // define constants
        private const int RUN_TIME_UPDATE_INTERVAL_MS = 100;
        
        // define member vars
        private RtdViewModel rtdVm;
        /// <summary>
        /// Created in Start and set back to null in Stop, so a second Stop skips the timer
        /// teardown.
        /// </summary>
        private DispatcherTimer runTimeUpdater;
        private Dispatcher viewDispatcher;
        /// <summary>
        /// True while a call event details adorner is open; it keeps the history list paused even
        /// after the mouse leaves it or Pause All is turned off.
        /// </summary>
        private bool isCallEventDetailsOpen;
        private bool isPauseAll;
        /// <summary>
        /// Set from the context menu; when false, entering a list never pauses it, but leaving a
        /// list still unpauses it.
        /// </summary>
        private bool isPauseOnMouseEnter;
        private AdornerLayer historyAdornerLayer;
        private RtdCallEventDetailsHistoryMgr callEventDetailsMgr;
        private static Action EmptyDelegate = () => { };

        // define events
        // when user double clicks on a resource in any call view
        public event EventHandler<ResourceDoubleClickedEventArgs> ResourceDoubleClicked;

        // define constructor
        public RtdViewUc()
        {
            // load shared dicts
            this.Resources.MergedDictionaries.Add(SharedResourceDictMgr.AeroDict);

            InitializeComponent();

            // make sure that software rendering is used incase the machine runs without GPU scalar
            this.Loaded += delegate
            {
                // FromVisual returns null when the control has no presentation source yet, so this
                // line relies on Loaded being raised only once the control is in a window.
                PresentationSource source = PresentationSource.FromVisual(this);
                HwndTarget target = source.CompositionTarget as HwndTarget;
                if (target != null)
                {
                    // Forcing software rendering here affects the whole window behind this
                    // HwndTarget, not just this control.
                    target.RenderMode = RenderMode.SoftwareOnly;
                }
            };
        }

        // define Start method
        public void Start(RtdDataCoupler rtdDataCoupler)
        {
            // In the designer nothing is created, so rtdVm stays null and every handler that
            // touches it must not run there.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                // get the main UI dispatcher to be used to invoke UI change calls
                // WARNING this assume that this module is started from the UI thread
                viewDispatcher = Dispatcher.CurrentDispatcher;

                // create the call details history mgr now that we are in the UI thread
                callEventDetailsMgr = new RtdCallEventDetailsHistoryMgr();
                // This subscription is not removed in Stop; the manager is disposed there instead.
                callEventDetailsMgr.AdornerClosed += new EventHandler(callEventDetailsMgr_AdornerClosed);

                // create the VM
                rtdVm = new RtdViewModel(rtdDataCoupler, viewDispatcher);
                // The failure handler calls Stop, which marshals onto viewDispatcher, so a
                // provider failure raised on a background thread still tears down on the UI
                // thread.
                rtdVm.DataProviderFailed += new RtdDataProviderFailedEventHandler(rtdVm_DataProviderFailed);

                // wire up the data context
                this.DataContext = rtdVm;

                // create runtime updater
                runTimeUpdater = new DispatcherTimer();
                // A 100 ms tick gives the running and queued call timers ten updates a second.
                runTimeUpdater.Interval = TimeSpan.FromMilliseconds(RUN_TIME_UPDATE_INTERVAL_MS);
                runTimeUpdater.Tick += new EventHandler(runTimeUpdater_Tick);
                runTimeUpdater.Start();

                // start the RTD View Model
                rtdVm.Start();
            }
        }

        // defineed to catch the DataProvider failed event and stop the module when it occurs
        void rtdVm_DataProviderFailed(object sender, RtdDataProviderFailedEventArgs args)
        {
            // just give up and stop, in the stop method we jump back onto the dispatcher
            Stop();
        }


        // define Stop method
        public void Stop()
        {
            // if not in the UI Designer? WARNING this failed in the live modules when called
            // from the Dispatcher, worked by accident
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                // create our Stop method
                Action action = () =>
                    {
                        // if the VM is not null then it has been started and we need to stop it
                        if(rtdVm != null)
                        {
                            // tell the mgrs to stop (need to release event handlers
                            if(callEventDetailsMgr != null)
                                callEventDetailsMgr.Dispose();

                            // remove our event handlers
                            btnResetFilters.Click -= new RoutedEventHandler(btnResetFilters_Click);
                            // Removing handlers that XAML attached means the lists and filters
                            // stop reacting after Stop, even if the control stays on screen.
                            cmbResourceFilter.SelectionChanged -= new SelectionChangedEventHandler(cmbFilter_SelectionChanged);
                            cmbSessionTypeFilter.SelectionChanged -= new SelectionChangedEventHandler(cmbFilter_SelectionChanged);
                            cmbSourceIdFilter.SelectionChanged -= new SelectionChangedEventHandler(cmbFilter_SelectionChanged);
                            cmbTargetIdFilter.SelectionChanged -= new SelectionChangedEventHandler(cmbFilter_SelectionChanged);
                            rbFontLarge.Checked -= new RoutedEventHandler(rbFont_Checked);
                            rbFontRegular.Checked -= new RoutedEventHandler(rbFont_Checked);
                            rbFontSmall.Checked -= new RoutedEventHandler(rbFont_Checked);
                            RtdCurrentCalls.MouseEnter -= new MouseEventHandler(RtdCurrentCalls_MouseEnter);
                            RtdCurrentCalls.MouseLeave -= new MouseEventHandler(RtdCurrentCalls_MouseLeave);
                            RtdPendingCalls.MouseEnter -= new MouseEventHandler(RtdPendingCalls_MouseEnter);
                            RtdPendingCalls.MouseLeave -= new MouseEventHandler(RtdPendingCalls_MouseLeave);
                            RtdHistoryCalls.MouseEnter -= new MouseEventHandler(RtdHistoryCalls_MouseEnter);
                            RtdHistoryCalls.MouseLeave -= new MouseEventHandler(RtdHistoryCalls_MouseLeave);

                            // stop our runtime updater
                            if(runTimeUpdater != null)
                            {
                                // Nulling the timer after stopping it makes a later Stop skip this
                                // block.
                                runTimeUpdater.Tick -= new EventHandler(runTimeUpdater_Tick);
                                runTimeUpdater.Stop();
                                runTimeUpdater = null;
                            }

                            // remove the DataFailed event listener
                            rtdVm.DataProviderFailed -= new RtdDataProviderFailedEventHandler(rtdVm_DataProviderFailed);

                            // stop the View Model which will tell the BkgProcList to stop
                            rtdVm.Stop();

                            // remove the binding
                            this.DataContext = null;
                        }                    
                    };

                // we need to be in the UI Thread so we can bind off the VM changes
                if (viewDispatcher != null)
                {
                    // Invoke blocks the calling thread until the teardown has run at DataBind
                    // priority; if Start was never called, viewDispatcher is null and Stop does
                    // nothing.
                    viewDispatcher.Invoke(DispatcherPriority.DataBind, action);
                }
            }            
            
        }

        // apply the filters when their value chnage
        private void cmbFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire during XAML loading before Start, when rtdVm is still
            // null.
            if (rtdVm != null)
                RefreshViews();
        }

        // helper method to refresh all views
        private void RefreshViews()
        {
            // Refresh re-runs each view's filter over the whole collection, so every filter change
            // costs a pass over all three lists.
            CollectionViewSource.GetDefaultView(rtdVm.PendingSessions).Refresh();
            CollectionViewSource.GetDefaultView(rtdVm.ActiveSessions).Refresh();
            CollectionViewSource.GetDefaultView(rtdVm.HistorySessions).Refresh();
        }

        /// <summary>
        /// Only pending and active sessions have run times that change; history entries are left
        /// alone.
        /// </summary>
        void runTimeUpdater_Tick(object sender, EventArgs e)
        {
            // tell the VMs to cause all the session VMs run timers to recalculate
            foreach (RtdSessionViewModel rtdSessVm in rtdVm.PendingSessions)
            {
                rtdSessVm.CalculateRunTime();
            }

            foreach (RtdSessionViewModel rtdSessVm in rtdVm.ActiveSessions)
            {
                rtdSessVm.CalculateRunTime();
            }
        }

        /// <summary>
        /// Wired through the history DataGrid's row style, so sender is always the DataGridRow,
        /// which makes the cast below hold.
        /// </summary>
        private void RtdCallHistory_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // suppress the event so people can't delete history
            e.Handled = true;

            // grab the row and the Vm
            DataGridRow dataGridRow = (DataGridRow)sender;
            // sessVm is null if the row's DataContext is not a session view model, for example a
            // placeholder row.
            RtdSessionViewModel sessVm = dataGridRow.DataContext as RtdSessionViewModel;

            // open the call details
            callEventDetailsMgr.OpenCallEventDetails(dataGridRow, sessVm);

            // set the font size one more time
            SetCurrentCallEventDetailsFontSize();

            // make sure it fits on the screen
            callEventDetailsMgr.CalculateMaxSize(this);

            // pause the history call list
            rtdVm.HistorySessions.IsPaused = true;
            // Set after pausing so that a mouse leave during opening cannot unpause history while
            // the details are showing.
            isCallEventDetailsOpen = true;
        }

        /// <summary>
        /// History resumes only when Pause All is off; an active mouse-over pause is dropped here
        /// even if the pointer is still over the list.
        /// </summary>
        private void callEventDetailsMgr_AdornerClosed(object sender, EventArgs e)
        {
            isCallEventDetailsOpen = false;

            // if not paused all, unpause history
            if (!isPauseAll)
            {
                rtdVm.HistorySessions.IsPaused = false;
            }
        }

        // cause the CeDetailsInfoUc to update its font
        private void SetCurrentCallEventDetailsFontSize()
        {
            // 14 is the regular size and is also used when no font button is checked.
            double fontSize = 14;

            if (rbFontSmall.IsChecked == true)
            {
                // set to small
                fontSize = 12;
            }
            else if (rbFontRegular.IsChecked == true)
            {
                // set to regular
                fontSize = 14;
            }
            else if (rbFontLarge.IsChecked == true)
            {
                // set to large
                fontSize = 16;
            }

            // WASTED a couple of hours on this
            // this is wrapped in an if because it seems to throw an ugly exception if it runs when a call event details view is not open
            if (callEventDetailsMgr != null)
                callEventDetailsMgr.SetFontSize(fontSize);
        }

        /// <summary>
        /// isPauseAll is what stops the mouse-leave handlers from undoing this pause.
        /// </summary>
        private void ContextMenuItemPauseAll_Checked(object sender, RoutedEventArgs e)
        {
            // pause all list updates
            rtdVm.PendingSessions.IsPaused = true;
            rtdVm.ActiveSessions.IsPaused = true;
            rtdVm.HistorySessions.IsPaused = true;
            // Set after the lists are paused so that a leave handler running between these steps
            // cannot unpause them.
            isPauseAll = true;
        }

        private void ContextMenuItemPauseAll_Unchecked(object sender, RoutedEventArgs e)
        {
            // start all list updates
            rtdVm.PendingSessions.IsPaused = false;
            rtdVm.ActiveSessions.IsPaused = false;

            // if we are not showing the call details, make sure the call history is not updating
            if(isCallEventDetailsOpen == false)
                rtdVm.HistorySessions.IsPaused = false;

            // This runs even when the details view is open; history then stays paused until the
            // adorner closes.
            isPauseAll = false;
        }

        private void ContextMenuItemPauseOnMouseEnter_Checked(object sender, RoutedEventArgs e)
        {
            isPauseOnMouseEnter = true;
        }

        private void ContextMenuItemPauseOnMouseEnter_Unchecked(object sender, RoutedEventArgs e)
        {
            isPauseOnMouseEnter = false;
        }

        private void RtdPendingCalls_MouseEnter(object sender, MouseEventArgs e)
        {
            if (isPauseOnMouseEnter)
            {
                rtdVm.PendingSessions.IsPaused = true;
            }
        }

        private void RtdPendingCalls_MouseLeave(object sender, MouseEventArgs e)
        {
            // if we are not pausing all lists
            if (isPauseAll == false)
            {
                // Leaving always unpauses when Pause All is off, even if pause-on-mouse-enter was
                // never on.
                rtdVm.PendingSessions.IsPaused = false;
            }
        }

        private void RtdCurrentCalls_MouseEnter(object sender, MouseEventArgs e)
        {
            if (isPauseOnMouseEnter)
            {
                rtdVm.ActiveSessions.IsPaused = true;
            }
        }

        private void RtdCurrentCalls_MouseLeave(object sender, MouseEventArgs e)
        {
            // if we are not pausing all lists
            if (isPauseAll == false)
            {
                rtdVm.ActiveSessions.IsPaused = false;
            }
        }

        private void RtdHistoryCalls_MouseEnter(object sender, MouseEventArgs e)
        {
            if (isPauseOnMouseEnter)
            {
                rtdVm.HistorySessions.IsPaused = true;
            }
        }

        private void RtdHistoryCalls_MouseLeave(object sender, MouseEventArgs e)
        {
            // if we are not pausing all lists and a call details details window is not open
            if (isPauseAll == false && isCallEventDetailsOpen == false)
            {
                // Both flags must be clear; otherwise history stays paused until Pause All is
                // turned off or the details close.
                rtdVm.HistorySessions.IsPaused = false;
            }
        }

        // reset the filters
        private void btnResetFilters_Click(object sender, RoutedEventArgs e)
        {
            // call the vm to reset the filter
            rtdVm.Filter.ResetAllFilters();
            // Resetting the filter values does not refresh the views on its own.
            RefreshViews();
        }

        private void rbFont_Checked(object sender, RoutedEventArgs e)
        {
            SetCurrentCallEventDetailsFontSize();
        }


        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }


        private void Control_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (callEventDetailsMgr != null)
            {
                // Called from the control and from the group boxes and resource strip, so the
                // details view is resized on any layout change; it is skipped before Start.
                callEventDetailsMgr.CalculateMaxSize(this);
            }
        }

        private void Resource_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            RtdResourceView resourceView = sender as RtdResourceView;

            if (resourceView != null)
            {
                // The event is raised only when the sender is a resource view backed by a resource
                // view model.
                RtdResourceViewModel resourceViewModel = resourceView.DataContext as RtdResourceViewModel;

                if (resourceViewModel != null)
                {
                    ResourceDoubleClickedEventArgs args = new ResourceDoubleClickedEventArgs
                    {
                        RepeaterPeerID = resourceViewModel.RepeaterPeerId,
                        RepeaterSlot = resourceViewModel.RepeaterSlot
                    };

                    RtdSessionViewModel sessionViewModel = resourceViewModel.SessionViewModel;

                    if (sessionViewModel != null)
                    {
                        // SessionType keeps its default enum value when the resource has no
                        // session.
                        args.SessionType = sessionViewModel.SessionType;
                    }

                    // The handler is copied to a local first, so an unsubscribe between the null
                    // check and the call cannot cause a null call.
                    EventHandler<ResourceDoubleClickedEventArgs> resourceDoubleClicked = ResourceDoubleClicked;

                    if (resourceDoubleClicked != null)
                    {
                        resourceDoubleClicked(sender, args);
                    }
                }
            }
        }
    }
}
