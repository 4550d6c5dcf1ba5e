/*
 * A linked list of legacy echo users that a message visitor can handle. It is built empty, copied
 * from legacy users, or converted one by one from I18N users, keeping their order.
 */
using System.Collections.Generic;
using Trident;

namespace SytaDor.Adcc
{
    public class EchoUserListLegacy : LinkedList<EchoUserLegacy>, IMelderiaNetMsgElement
    {
        public EchoUserListLegacy()
        {
        }

        public EchoUserListLegacy(IEnumerable<EchoUserLegacy> userList)
            : base(userList)
        {
        }

        public EchoUserListLegacy(IEnumerable<EchoUserI18N> userList)
        {
            EchoUserLegacy userLegacy;
            foreach (var user in userList)
            {
                // Each I18N user is converted through the EchoUserLegacy constructor and appended
                // at the tail.
                userLegacy = new EchoUserLegacy(user);
                this.AddLast(userLegacy);
            }
        }

        /// <summary>
        /// Double dispatch: the visitor's overload for this list type does the work.
        /// </summary>
        public void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
