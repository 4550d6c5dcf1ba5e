/*
 * Response message with opcode 1031 that reports a subscriber lookup through plain
 * auto-properties. They cover the subscriber's ID, its repeater and slot, and window, frame and
 * report interval settings.
 */
namespace SytaDor.Fgps
{
    /// <summary>
    /// summary description for CyritraFgpsFindUserResponse.
    /// </summary>
    public class CyritraFgpsFindUserResponse : MelderiaNetMsg
    {
        public const int OP_CODE = 1031;

        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }

        /// <summary>
        /// None of these properties validate their input. Each int accepts any value and defaults
        /// to 0, and FrameType defaults to the enum's zero value.
        /// </summary>
        public int SuId
        {
            get;
            set;
        }

        public int Repeater
        {
            get;
            set;
        }

        public int Slot
        {
            get;
            set;
        }

        public int WindowIndex
        {
            get;
            set;
        }

        public int InitialFrame
        {
            get;
            set;
        }

        public FgpsFrameType FrameType
        {
            get;
            set;
        }

        public int ReportIntervalIndex
        {
            get;
            set;
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
