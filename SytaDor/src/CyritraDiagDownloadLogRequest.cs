/*
 * Holds no data beyond its fixed OP_CODE; Accept dispatches the message to the visitor's matching
 * Visit overload.
 */
namespace SytaDor
{
    public class CyritraDiagDownloadLogRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 0xCD;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
