/*
 * A message with opcode 0xE005 that carries a user name and two password strings, one legacy and
 * one current. All three properties stay null until they are assigned.
 */
namespace SytaDor
{
    public class CyritraXrtChangePasswordRequestI18N : MelderiaNetMsg
    {
        public const int OP_CODE = 0xE005;

        public override int OpCode { get { return OP_CODE; } }

        public string Username { get; set; }
        public string EncryptedPasswordLegacy { get; set; }
        public string EncryptedPassword { get; set; }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
