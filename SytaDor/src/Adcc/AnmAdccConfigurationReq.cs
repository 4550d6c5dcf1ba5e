/*
 * Network message with op code 515 that declares no payload fields of its own; Accept passes it to
 * the visitor's matching Visit overload.
 */
using SytaDor.Util;
using SytaDor.Features;

namespace SytaDor.Adcc
{
    public class AnmAdccConfigurationReq : MelderiaNetMsg
    {
        public const int OP_CODE = 515;
        public override int OpCode { get { return OP_CODE; } }
        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
