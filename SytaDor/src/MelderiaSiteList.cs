using System.Collections.Generic;

namespace SytaDor
{
    /// <summary>
    /// A list of sites that is visited as one message element.
    /// </summary>
    public class MelderiaSiteList : List<MelderiaSite>, IMelderiaNetMsgElement
    {
        public void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
