namespace SollaTra.Fgps.TrackingWindow.Filters
{
    /// <summary>
    /// Display filter that highlights the windows of one subscriber.
    /// </summary>
    public class MelderiaFgpsDisplayFilterSuid : MelderiaFgpsDisplayFilter
    {
        public int Suid { get; set; }
    }
}
