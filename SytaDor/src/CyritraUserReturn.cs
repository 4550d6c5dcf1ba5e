namespace SytaDor
{
    public class CyritraUserReturn : MelderiaNetMsg
    {
        public const int OP_CODE = 0x1B;

        /// <summary>
        /// The users and groups: all of the site's for CyritraGetUser, the one new record for
        /// CyritraNewUser or CyritraNewGroup.
        /// </summary>
        public MelderiaUnitRecordList Records = new MelderiaUnitRecordList();

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
