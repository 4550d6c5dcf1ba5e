using System.Collections.Generic;

namespace SytaDor
{
    /// <summary>
    /// A list of unit records that is visited as one message element.
    /// </summary>
    public class MelderiaUnitRecordList : List<MelderiaUnitRecord>, IMelderiaNetMsgElement
    {
        public void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
