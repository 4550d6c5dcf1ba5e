namespace SytaDor.SiteStatus
{
    /// <summary>
    /// One site of the network in the site status list.
    /// </summary>
    public class SiteStatusInfo : IMelderiaNetMsgElement
    {
        public void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
