namespace SytaDor.rtd
{
    /// <summary>
    /// Base of the real-time display messages: the repeater slot they concern, flags and a detail
    /// text from the controller.
    /// </summary>
    public abstract class MelderiaRtdMsg : MelderiaNetMsg
    {
        public int RepeaterId;
        public int RepeaterSlot;
        public int RtdFlags;
        public string Detail;

        /// <summary>
        /// The flags as the session messages carry them, one byte.
        /// </summary>
        public byte Flags
        {
            get { return (byte)RtdFlags; }
            set { RtdFlags = value; }
        }
    }
}
