using System.Collections.Generic;

namespace SytaDor.auth
{
    /// <summary>
    /// One entry of the I18N user role file.
    /// </summary>
    public class MelderiaUserRoleI18N : IMelderiaNetMsgElement
    {
        /// <summary>
        /// The role in US English (ADMIN, MANAGER, ACCOUNTANT, MONITOR).
        /// </summary>
        public string RoleName = "";

        /// <summary>
        /// The op codes of the messages the role may send.
        /// </summary>
        public List<int> OpCodes = new List<int>();

        public void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
