/*
 * A subclass of the 0x3F response that reports opcode 0x803F, which is the base value with bit
 * 0x8000 set.
 */
namespace SytaDor
{
    public class CyritraXrtInfoRespSr14 : CyritraXrtInfoResp
    {
        public new const int OP_CODE = 0x803F;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
