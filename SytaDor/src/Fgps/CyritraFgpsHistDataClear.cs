/*
 * A message with no fields and opcode 0x409. Accept hands it to the visitor's Visit overload for
 * this type.
 */
namespace SytaDor.Fgps
{
    public class CyritraFgpsHistDataClear : MelderiaNetMsg
    {
        public const int OP_CODE = 0x0409;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
