/*
 * Payload-free request, op code 0x807C, that only identifies itself and routes itself to the
 * visitor's Visit overload.
 */
using Translator;

namespace SytaDor.Xri
{
    public class CyritraXriGatewayStatusReq : MelderiaNetMsg
    {
        public const int OP_CODE = 0x807C;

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
