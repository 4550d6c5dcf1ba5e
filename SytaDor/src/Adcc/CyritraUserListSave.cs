namespace SytaDor.Adcc
{
    /// <summary>
    /// Asks the controller to save the user list (legacy encoding).
    /// </summary>
    public class CyritraUserListSave : MelderiaNetMsg
    {
        public const int OP_CODE = 0x202;

        public override int OpCode { get { return OP_CODE; } }

        public EchoUserFileLegacy EchoUserFile = new EchoUserFileLegacy();

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
