/*
 * Message with opcode 0xB3 holding a Tuuid list that starts empty and is filled by callers; Accept
 * dispatches it to the visitor.
 */
using System.Collections.Generic;

namespace SytaDor
{
    public class CyritraRemoveMultiSites : MelderiaNetMsg
    {
        public const int OP_CODE = 0xB3;
        public List<Tuuid> removeSites = new List<Tuuid>();

        public CyritraRemoveMultiSites() { }

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept( IMelderiaNetMsgElementVisitor visitor ) { visitor.Visit( this ); }

    }
}
