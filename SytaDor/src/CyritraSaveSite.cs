/*
 * Message with op code 0x13 that carries a site list to save. The constructors build it empty,
 * from one site wrapped in a new one-entry list, or around a list the caller supplies.
 */
using SytaDor;

namespace SytaDor
{
    public class CyritraSaveSite : MelderiaNetMsg
    {
        #region Constants
        public const int OP_CODE = 0x13;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves SiteList null until a caller assigns it.
        /// </summary>
        public CyritraSaveSite()
        {
        }

        public CyritraSaveSite(MelderiaSite site)
        {
            SiteList = new MelderiaSiteList();
            SiteList.Add(site);
        }

        public CyritraSaveSite(MelderiaSiteList siteList)
        {
            SiteList = siteList;
        }
        #endregion

        #region Properties
        public MelderiaSiteList SiteList { get; set; }

        public override int OpCode { get { return OP_CODE; } }

        #endregion

        #region Methods

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
        #endregion
    }
}
