namespace SytaDor
{
    /// <summary>
    /// A site of the multi-site network.
    /// </summary>
    public class MelderiaSite : IMelderiaNetMsgElement
    {
        public Tuuid Id = new Tuuid();
        public int SiteNumber;
        public string Alias = "";
        public string IpAddress = "";

        public void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
