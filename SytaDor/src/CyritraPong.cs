/*
 * Builds the reply to a CyritraPing, whose NanoSent timestamp it carries back unchanged.
 */
namespace SytaDor
{
    /// <summary>
    /// The answer to a CyritraPing, with its timestamp.
    /// </summary>
    public class CyritraPong : MelderiaNetMsg
    {
        public const int OP_CODE = 0x29;

        public override int OpCode { get { return OP_CODE; } }

        public ulong NanoSent;

        public CyritraPong()
        {
        }

        public CyritraPong(CyritraPing ping)
        {
            // Copied as is, so the reply matches the ping it answers.
            NanoSent = ping.NanoSent;
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
