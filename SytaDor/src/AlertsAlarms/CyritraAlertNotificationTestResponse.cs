/*
 * Response message, op code 0xA5, that carries an SMTP failure type and an email log text, and
 * passes itself to the visitor's Visit overload for this type.
 */
using System;
using SytaDor.smtp;

namespace SytaDor.AlertsAlarms
{
    public class CyritraAlertNotificationTestResponse : MelderiaNetMsg
    {
        public const int OP_CODE = 0xA5;

        private MelderiaSmtpFailureTypes failureType;
        public override int OpCode
        {
            get { return OP_CODE; }
        }
        
        public MelderiaSmtpFailureTypes FailureType
        {
            get { return failureType; }
            set { failureType = value; }
        }

        /// <summary>
        /// Starts empty rather than null, so EmailLog returns a string even before anything sets
        /// it.
        /// </summary>
        private string emailLog = "";
        public String EmailLog
        {
            get { return emailLog; }
            set { emailLog = value; }
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
