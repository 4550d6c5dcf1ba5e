/*
 * Display filter variant that also carries a set of tracking window flags.
 */
using System;
using SytaDor.Fgps;

namespace SollaTra.Fgps.TrackingWindow.Filters
{
    public class MelderiaFgpsDisplayFilterError : MelderiaFgpsDisplayFilter
    {
        public MelderiaFgpsWindowFlags Flags { get; set; }
    }
}
