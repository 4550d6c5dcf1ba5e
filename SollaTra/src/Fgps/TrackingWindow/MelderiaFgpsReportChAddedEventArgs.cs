/*
 * Event data for newly tracked channels; the constructor starts an empty list, and the
 * controller's AddNewSuperframe adds one superframe per event.
 */
using SytaDor.Fgps;
using System.Collections.Generic;
namespace SollaTra.Fgps.TrackingWindow
{
	public class MelderiaFgpsReportChAddedEventArgs : MelderiaFgpsReportEventArg
	{
        public List<MelderiaFgpsSuperframe> SuperframeList { get; set; }
		public MelderiaFgpsReportChAddedEventArgs()
		{
            SuperframeList = new List<MelderiaFgpsSuperframe>();
		}
	}
}
