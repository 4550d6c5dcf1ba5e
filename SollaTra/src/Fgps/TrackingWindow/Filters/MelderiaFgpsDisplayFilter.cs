using System.Drawing;

namespace SollaTra.Fgps.TrackingWindow.Filters
{
    /// <summary>
    /// Which windows the tracking grid highlights, and in what colours.
    /// </summary>
    public abstract class MelderiaFgpsDisplayFilter
    {
        public Color HighlightBackcolor { get; set; }
        public Color HighlightForecolor { get; set; }
    }
}
