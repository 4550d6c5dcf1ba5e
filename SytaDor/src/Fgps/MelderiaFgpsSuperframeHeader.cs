using System;

namespace SytaDor.Fgps
{
    /// <summary>
    /// Which report channel (repeater and slot) a superframe belongs to, and which of its 16
    /// frames a report carries.
    /// </summary>
    public class MelderiaFgpsSuperframeHeader : IMelderiaNetMsgElement
    {
        public int Repeater { get; set; }
        public int Slot { get; set; }
        public int FrameIndex { get; set; }
        public FgpsFrameType FrameType { get; set; }
        public FgpsHeaderFlag HeaderFlags { get; set; }
        public DateTime StartTime { get; set; }
        public int TotalWindows { get; set; }

        public void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
