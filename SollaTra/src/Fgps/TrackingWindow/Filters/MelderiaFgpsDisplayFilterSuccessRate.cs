namespace SollaTra.Fgps.TrackingWindow.Filters
{
    /// <summary>
    /// Display filter that highlights windows whose success rate lies in RangeMin..RangeMax
    /// percent, both ends included.
    /// </summary>
    public class MelderiaFgpsDisplayFilterSuccessRate : MelderiaFgpsDisplayFilter
    {
        public int RangeMin { get; set; }
        public int RangeMax { get; set; }
    }
}
