/*
 * Payload-free request message, op code 0xCC, that only identifies itself and passes itself to a
 * visitor.
 */
namespace SytaDor
{
    public class CyritraDiagGenerateLogRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 0xCC;

        public override int OpCode
        {
            get { return OP_CODE; }
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
