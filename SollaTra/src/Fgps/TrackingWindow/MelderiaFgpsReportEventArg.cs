/*
 * Common abstract base for the tracking controller's event data, adding no members to EventArgs.
 */
using System;
namespace SollaTra.Fgps.TrackingWindow
{
	public abstract class MelderiaFgpsReportEventArg : EventArgs
	{
        protected MelderiaFgpsReportEventArg() { }
	}
}
