namespace SytaDor.Fgps
{
    /// <summary>
    /// Sent by the controller when a report channel ends, with the reason.
    /// </summary>
    public class CyritraFgpsChannelRemoved : MelderiaNetMsg
    {
        public const int OP_CODE = 0x0405;

        public enum FgpsChRemoveReason
        {
            ALL_USERS_DEALLOCATED_OR_DISCONNECTED,
            CHANNEL_ROLLOVER,
            REALLOCATED_TO_ANOTHER_USER,
            NONE_ASSIGNED
        }

        public override int OpCode { get { return OP_CODE; } }

        public int Repeater { get; set; }
        public int Slot { get; set; }
        public FgpsChRemoveReason RemoveReason { get; set; }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
