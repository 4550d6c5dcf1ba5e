using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using XRC9000WpfLib.Rtd.Adorners;
using XRC9000WpfLib.Rtd.ViewModels;

namespace XRC9000WpfLib.Rtd.Views
{
    /// <summary>
    /// Shows the call events of a history session in an RtdCallEventView laid over its row. One
    /// details view is open at a time; opening another closes the first.
    /// </summary>
    public class RtdCallEventDetailsHistoryMgr : IDisposable
    {
        private DataGridRow adornedRow;
        private AdornerLayer adornerLayer;
        private AdornerWithChildControl callEventAdorner;
        private RtdCallEventView callEventView;
        /// <summary>
        /// The last size set; 0 until SetFontSize is called, and then the view keeps its own.
        /// </summary>
        private double fontSize;

        /// <summary>
        /// Raised when the user closes the details view.
        /// </summary>
        public event EventHandler AdornerClosed;

        public void OpenCallEventDetails(DataGridRow dataGridRow, RtdSessionViewModel sessionVm)
        {
            CloseCallEventDetails();

            AdornerLayer layer = AdornerLayer.GetAdornerLayer(dataGridRow);
            if (layer != null)
            {
                callEventView = new RtdCallEventView();
                if (sessionVm != null && sessionVm.CallEventLog != null)
                {
                    // A copy, so the grid never sees the coupler's list change under it.
                    callEventView.DgCallLog.ItemsSource = sessionVm.CallEventLog.ToArray();
                }
                if (fontSize > 0)
                {
                    callEventView.FontSize = fontSize;
                }
                callEventView.AdornerClosed += callEventView_AdornerClosed;

                callEventAdorner = new AdornerWithChildControl(dataGridRow);
                callEventAdorner.ChildControl = callEventView;
                adornedRow = dataGridRow;
                adornerLayer = layer;
                adornerLayer.Add(callEventAdorner);
            }
        }

        public void SetFontSize(double fontSize)
        {
            this.fontSize = fontSize;
            if (callEventView != null)
            {
                callEventView.FontSize = fontSize;
            }
        }

        /// <summary>
        /// Limits the open details view to the part of the container below and right of its row.
        /// </summary>
        public void CalculateMaxSize(FrameworkElement container)
        {
            if (callEventView != null && container != null)
            {
                Point rowOrigin = adornedRow.TranslatePoint(new Point(0, 0), container);
                callEventView.MaxWidth = Math.Max(0, container.ActualWidth - rowOrigin.X);
                callEventView.MaxHeight = Math.Max(0, container.ActualHeight - rowOrigin.Y);
            }
        }

        public void Dispose()
        {
            CloseCallEventDetails();
        }

        private void callEventView_AdornerClosed(object sender, EventArgs e)
        {
            CloseCallEventDetails();

            EventHandler adornerClosed = AdornerClosed;
            if (adornerClosed != null)
            {
                adornerClosed(this, EventArgs.Empty);
            }
        }

        private void CloseCallEventDetails()
        {
            if (callEventAdorner != null)
            {
                callEventView.AdornerClosed -= callEventView_AdornerClosed;
                adornerLayer.Remove(callEventAdorner);
                callEventAdorner.Dispose();
                callEventAdorner = null;
                callEventView = null;
                adornerLayer = null;
                adornedRow = null;
            }
        }
    }
}
