/*
 * Message with opcode 0x8007 carrying a list of voice prompt strings; the public list starts empty
 * and can be replaced or filled.
 */
using System;
using System.Collections.Generic;
using Trident;
using SytaDor.Util;

namespace SytaDor.Xri
{
    public class CyritraXriVoicePromptListResp : MelderiaNetMsg
    {
        public const int OP_CODE = 0x8007;
        public override int OpCode { get { return OP_CODE; } }

        public List<String> VoicePromptList = new List<string>();

         public override void Accept( IMelderiaNetMsgElementVisitor visitor ) { visitor.Visit( this ); }
    }
}
