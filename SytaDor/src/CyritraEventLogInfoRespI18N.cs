/*
 * Keeps CyritraEventLogInfoResp's members but reports its own OP_CODE, hiding the base constant;
 * Accept dispatches this subclass.
 */
namespace SytaDor
{
    public class CyritraEventLogInfoRespI18N : CyritraEventLogInfoResp
    {
        public new const int OP_CODE = 0x8093;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
