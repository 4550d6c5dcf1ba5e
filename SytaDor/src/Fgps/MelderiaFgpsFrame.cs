/*
 * An ordered list of MelderiaFgpsWindow items, with constructors for an empty list, a starting
 * capacity, or a copy of an existing sequence.
 */
using SytaDor.Fgps;

namespace SytaDor.Fgps
{
    public class MelderiaFgpsFrame : System.Collections.Generic.List<MelderiaFgpsWindow>
    {
        public MelderiaFgpsFrame()
            : base()
        { }

        public MelderiaFgpsFrame(int compacity)
            : base(compacity)
        { }

        public MelderiaFgpsFrame(System.Collections.Generic.IEnumerable<MelderiaFgpsWindow> windows)
            : base(windows)
        {
        }
    }
}
