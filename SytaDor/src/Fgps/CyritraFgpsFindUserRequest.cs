/*
 * Defines a network message, reported under opcode 0x406, that carries the subscriber unit id to
 * look up.
 */
namespace SytaDor.Fgps
{
    public class CyritraFgpsFindUserRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 0x406;
        public override int OpCode
        {
            get { return OP_CODE; }
        }

        /// <summary>
        /// Subscriber unit id to look up.
        /// </summary>
        public int SuId { get; set; }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            // Double dispatch: passing this concrete type selects the visitor's overload for
            // find-user requests.
            visitor.Visit(this);
        }
    }
}
