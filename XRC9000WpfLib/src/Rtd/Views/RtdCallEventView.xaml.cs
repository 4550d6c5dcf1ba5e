using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XRC9000WpfLib.Rtd.Adorners;
using System.Windows.Media.Animation;
using XRC9000WpfLib.Util;
using XRC9000WpfLib.Rtd.ViewModels;

namespace XRC9000WpfLib.Rtd.Views
{
    /// <summary>
    ///  "Rtd" stands for "Real-Time Dispatch".
    /// 
    /// This is usercontrol, which provides detailed view of the call events.
    /// The logic to store the events is implemented in the RTD manager.
    /// </summary>
    public partial class RtdCallEventView : UserControl, IAdornerClose
    {
        
        #region constructor
        /// <summary>
        /// XAML
        /// </summary>
        public RtdCallEventView()
        {
            // adding xrc shared dictonary to merge
            Resources.MergedDictionaries.Add(Util.SharedResourceDictMgr.AeroDict);
            InitializeComponent();
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Event to indicate that the adorner has been closed. This event is used
        /// by the resource presenter to remove the adorner.
        /// </summary>
        public event EventHandler AdornerClosed;

        #endregion

        #region Click Handlers

        /// <summary>
        /// Click Event triggerd when the cross button is closed - event is raised
        /// when the event handler is not null.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnX_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is raised when there are no subscribers. Closing relies on a listener
            // removing the adorner.
            if (AdornerClosed != null)
                AdornerClosed(this, EventArgs.Empty);
        }

        #endregion

        #region Context Menu

        /// <summary>
        /// Copy all selected contents on Right Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuCopy_Click(object sender, RoutedEventArgs e)
        {
            // Headers are included so the pasted text has column names. The copy covers only the
            // current selection.
            DgCallLog.ClipboardCopyMode = DataGridClipboardCopyMode.IncludeHeader;
            ApplicationCommands.Copy.Execute(null, DgCallLog);
        }

        private void ContextMenuCopyAll_Click(object sender, RoutedEventArgs e)
        {
            // Copy All has to select every cell for the copy command to pick them up. The earlier
            // selection is restored afterwards so the user's row stays selected.
            var selectedIndex = DgCallLog.SelectedIndex;//Storing selected index
            DgCallLog.SelectAllCells();
            DgCallLog.ClipboardCopyMode = DataGridClipboardCopyMode.IncludeHeader;
            ApplicationCommands.Copy.Execute(null, DgCallLog);
            // Unselecting first clears the select-all cells before the saved row index is applied
            // again. A value of -1 leaves nothing selected.
            DgCallLog.UnselectAllCells();
            DgCallLog.SelectedIndex = selectedIndex;
        }

        #endregion
    }
}
