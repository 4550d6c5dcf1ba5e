namespace SytaDor
{
    public class CyritraCheckAssignToUser : MelderiaNetMsg
    {
        public const int OP_CODE = 0x9A;

        /// <summary>
        /// Id of the entry being checked against the user.
        /// </summary>
        public int assignedID;

        /// <summary>
        /// 0-no entry to be moved to another user
        /// 1-entry need to be moved other_user
        /// </summary>
        public int assignedFlag;

        public override int OpCode
        {
            get { return OP_CODE; }
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
