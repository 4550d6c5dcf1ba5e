namespace SytaDor.Fgps
{
    /// <summary>
    /// One reporting window of a frame: the subscriber that owns it and how its reports went.
    /// </summary>
    public class MelderiaFgpsWindow : IMelderiaNetMsgElement
    {
        public int FrameNumber { get; set; }
        public int WindowNumber { get; set; }
        public int Suid { get; set; }
        public MelderiaFgpsWindowFlags Flags { get; set; }
        public int NumberOfRequests { get; set; }
        public int NumberOfResponses { get; set; }

        /// <summary>
        /// Responses per request in percent; 0 before any request.
        /// </summary>
        public int SuccessRate
        {
            get { return NumberOfRequests == 0 ? 0 : NumberOfResponses * 100 / NumberOfRequests; }
        }

        public int MissedReports
        {
            get { return NumberOfRequests - NumberOfResponses; }
        }

        /// <summary>
        /// The subscriber id, or nothing for a window no subscriber holds.
        /// </summary>
        public string DisplayText
        {
            get { return Suid > 0 ? Suid.ToString() : string.Empty; }
        }

        public bool GetFlag(MelderiaFgpsWindowFlags flags)
        {
            return (Flags & flags) != 0;
        }

        public void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
