/*
 * Hosts a WPF real-time display view inside a WinForms window and feeds it from a data provider
 * through a coupler. The view is started only once the form is shown, its resource double-clicks
 * are re-raised as this form's event, and on closing the hosting control is detached and disposed
 * before the view is stopped.
 */
using System;
using System.Windows.Forms;

using XRC9000WpfLib.Rtd.DataProviders;
using XRC9000WpfLib;
using XRC9000WpfLib.Rtd.Views;
using System.Windows.Interop;
using System.Windows;

namespace SollaTra.RealTimeDisplay {
    public partial class RtdHost : System.Windows.Forms.Form{
        private RtdDataCoupler rtdDataCoupler;
        private Main mainFrm;

        public event EventHandler<ResourceDoubleClickedEventArgs> ResourceDoubleClicked;

        public RtdHost(IRtdDataProvider rtdDataProvider) {
            this.InitializeComponent();
            // The coupler is built here but handed to the view only in Shown.
            this.rtdDataCoupler = new RtdDataCoupler(rtdDataProvider);
        }

        private void RtdHost_Load(object sender, EventArgs e) {
        }

        private void RtdHost_Shown(object sender, EventArgs e) {
            this.Cursor = Cursors.WaitCursor;
            rtdViewUc.Start(rtdDataCoupler);
            rtdViewUc.ResourceDoubleClicked += this.rtdViewUc_ResourceDoubleClicked;            
            this.Cursor = Cursors.Default;
        }

        private void rtdViewUc_ResourceDoubleClicked(object sender, ResourceDoubleClickedEventArgs e) {
            // With no subscriber the double-click is dropped; the view stays the sender.
            if (this.ResourceDoubleClicked != null) {
                ResourceDoubleClicked(sender, e);
            }
        }

        private void RtdHost_FormClosing(object sender, FormClosingEventArgs e) {
            if (this.elementHost != null) {
                FrameworkElement childFrameworkElement = this.elementHost.Child as FrameworkElement;
                if (childFrameworkElement != null) {
                    // Binds to the ElementHost method of that name so its size listener is removed
                    // from the child; CreateDelegate throws if none matches.
                    SizeChangedEventHandler handler = (SizeChangedEventHandler)Delegate.CreateDelegate(typeof(SizeChangedEventHandler), this.elementHost, "childFrameworkElement_SizeChanged");
                    childFrameworkElement.SizeChanged -= handler;
                }
                this.elementHost.Child = null;
                this.elementHost.Dispose();
                this.elementHost.Parent = null;
                this.elementHost = null;
            }
            // The view field outlives the nulled host, so Stop still runs.
            this.rtdViewUc.Stop();
        }
    }
}
