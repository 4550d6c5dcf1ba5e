namespace SytaDor
{
    /// <summary>
    /// The group that reaches every subscriber of a site.
    /// </summary>
    public class MelderiaSiteAllCallGroup : MelderiaGroup
    {
        public new const int RECORD_TYPE = 0x04;

        public override int GetRecordType()
        {
            return RECORD_TYPE;
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
