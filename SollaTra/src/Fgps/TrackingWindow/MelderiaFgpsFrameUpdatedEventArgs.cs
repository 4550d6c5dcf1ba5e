/*
 * Event data naming the repeater, slot and frame index that changed, and whether a pending request
 * solicited it.
 */
namespace SollaTra.Fgps.TrackingWindow
{
    public class MelderiaFgpsFrameUpdatedEventArgs : MelderiaFgpsReportEventArg
    {
        public int Repeater { get; set; }
        public int Slot { get; set; }
        public bool IsSolicited { get; set; }
        public int UpdatedFrame { get; set; }
    }
}
