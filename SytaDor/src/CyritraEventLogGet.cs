/*
 * Declares the network message with op code 144 and no payload of its own; Accept dispatches it
 * through the visitor's Visit overload for this type.
 */
namespace SytaDor
{
    /// <summary>
    /// Defines the CyritraEventLogGet class.
    /// </summary>
    public class CyritraEventLogGet : MelderiaNetMsg
    {
        public const int OP_CODE = 144;
        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
