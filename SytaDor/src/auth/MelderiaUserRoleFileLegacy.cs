using System;
using System.Collections.Generic;
using SytaDor.Util;
using Trident;

namespace SytaDor.auth
{
    /// <summary>
    /// Description for a collection of opcode/role associations
    /// </summary>
    public class MelderiaUserRoleFileLegacy : IMelderiaNetMsgElement
    {
        // metadata for the file
        public int FileVersion { get; set; }
        public Int64 ModifiedDate { get; set; }
        // content
        public LinkedList<MelderiaUserRoleLegacy> UserRoles = new LinkedList<MelderiaUserRoleLegacy>();
        // every op code the file lists, also one that no role holds
        public List<int> OpCodes = new List<int>();

        /// <summary>
        /// A new file starts at version 1 with a zero modified date.
        /// </summary>
        public MelderiaUserRoleFileLegacy()
        {
            FileVersion = 1;
            ModifiedDate = 0;
        }

        public void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
