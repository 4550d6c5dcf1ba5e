/*
 * Message with op code 0xA7 that carries a file name, which starts as an empty string. Accept
 * passes the message to a visitor.
 */
using System;

namespace SytaDor
{
    public class CyritraQueueOtaCodeplugFile : MelderiaNetMsg
    {
        #region Constants
        public const int OP_CODE = 0xA7;
        public String fileName = "";
        #endregion

        #region Properties
        public override int OpCode { get { return OP_CODE; } }
        #endregion

        #region Methods

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
        #endregion
    }
}
