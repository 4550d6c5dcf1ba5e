/*
 * A network message with op code 0xA0 that carries one SMTP settings object (a new one by default)
 * and passes itself to a visitor's Visit.
 */
namespace SytaDor.smtp
{
    public class CyritraSmtpSettingsStore : MelderiaNetMsg
    {
        public const int OP_CODE = 0xA0;

        public override int OpCode { get { return OP_CODE; } }

        public MelderiaSmtpSettings SmtpSettings = new MelderiaSmtpSettings();

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
