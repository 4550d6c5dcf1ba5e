namespace SytaDor
{
    /// <summary>
    /// A record of the controller's registration: a subscriber or a group, told apart by its
    /// record type.
    /// </summary>
    public class MelderiaUnitRecord : IMelderiaNetMsgElement
    {
        public const int RECORD_TYPE = 0x01;

        public int Id;
        public string Alias = "";

        public virtual int GetRecordType()
        {
            return RECORD_TYPE;
        }

        public virtual void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
