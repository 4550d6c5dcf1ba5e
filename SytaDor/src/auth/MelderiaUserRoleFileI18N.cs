using System.Collections.Generic;
using SytaDor.Util;

namespace SytaDor.auth {
    public class MelderiaUserRoleFileI18N : IMelderiaNetMsgElement {
        public const int MAGIC_NUMBER = 0xAD00DE;

        public const int FILE_VERSION = 2;

        public int DecodedFileVersion = FILE_VERSION;

        public LinkedList<MelderiaUserRoleI18N> UserRoles = new LinkedList<MelderiaUserRoleI18N>();
        // every op code the file lists, also one that no role holds
        public List<int> OpCodes = new List<int>();
        public void Accept(IMelderiaNetMsgElementVisitor visitor) {
            visitor.Visit(this);
        }
    }
}
