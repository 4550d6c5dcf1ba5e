/*
 * Message with the fixed op code 174 that dispatches itself to the visitor's matching Visit
 * overload.
 */
using SytaDor.Util;

namespace SytaDor.auth {
    public class CyritraXrtChallengeConnect : MelderiaNetMsg {
        public const int OP_CODE = 174;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) {
            visitor.Visit(this);
        }
    }
}
