namespace SytaDor.SiteStatus
{
    /// <summary>
    /// One site of the network in the site status list.
    /// </summary>
    public class SiteStatusInfo : IMelderiaNetMsgElement
    {
        public int SiteId;
        public string IpAddress = "";
        public bool IsOnline;

        public void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
