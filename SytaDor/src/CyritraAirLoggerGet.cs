/*
 * A message with no fields besides its fixed OP_CODE; Accept calls the visitor's matching Visit.
 */
namespace SytaDor
{
    public class CyritraAirLoggerGet : MelderiaNetMsg
    {
        public const int OP_CODE = 0x5F;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
