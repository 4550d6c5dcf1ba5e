/*
 * A variant of the info response whose OpCode reports 0x803D. Its new constant hides the base
 * class's OP_CODE.
 */
namespace SytaDor
{
    public class CyritraMelderiaInfoRespSr14 : CyritraMelderiaInfoResp
    {
        public new const int OP_CODE = 0x803D;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
