namespace SytaDor
{
    /// <summary>
    /// A site of the multi-site network.
    /// </summary>
    public class MelderiaSite : IMelderiaNetMsgElement
    {
        public void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
