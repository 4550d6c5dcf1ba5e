/*
 * A unit record of type 0x02. RECORD_TYPE hides the base constant, so code holding a base
 * reference must call GetRecordType.
 */
namespace SytaDor
{
    /// <summary>
    /// A talk group.
    /// </summary>
    public class MelderiaGroup : MelderiaUnitRecord
    {
        public new const int RECORD_TYPE = 0x02;

        public override int GetRecordType()
        {
            return RECORD_TYPE;
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
