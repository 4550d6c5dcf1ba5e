/*
 * Event data for a channel no longer tracked, with repeater, slot and removal reason copied from
 * the received message.
 */
namespace SollaTra.Fgps.TrackingWindow
{
    public class MelderiaFgpsReportChRemovedEventArgs : MelderiaFgpsReportEventArg
    {
        public int Repeater { get; set; }
        public int Slot { get; set; }
        public SytaDor.Fgps.CyritraFgpsChannelRemoved.FgpsChRemoveReason RemoveReason { get; set; }
    }
}
