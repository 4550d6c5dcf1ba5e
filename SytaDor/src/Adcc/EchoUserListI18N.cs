/*
 * Linked list of I18N users, visited as one message element.
 */
using System.Collections.Generic;

namespace SytaDor.Adcc
{
    public class EchoUserListI18N : LinkedList<EchoUserI18N>, IMelderiaNetMsgElement
    {
        public void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
