using System;
using System.Collections.Generic;
using System.Text;
using Translator;

namespace SytaDor.UserRole
{

    /// <summary>
    /// Utility class to translate between string descriptions and enumerations for
    /// User Roles
    /// </summary>
    public static class UserRoleConverter
    {
        /// <summary>
        /// Converts the string into the correct enumerated value, given that the string
        /// is a translated description
        /// </summary>
        /// <param name="roleName">The role name to convert to an enum value</param>
        /// <returns>The role enum that corresponds to the localized string</returns>
        public static UserRolesEnum GetRoleFromString(string roleName)
        {
            // Matching compares localized descriptions without regard to case; an unknown name or
            // an unknown enum value falls back to MONITOR.
            UserRolesEnum tRole = UserRolesEnum.MONITOR;
            foreach (var val in UserRolesEnum.GetValues(typeof(UserRolesEnum)))
            {
                // Throws if roleName is null.
                if (roleName.ToLower().Equals(((UserRolesEnum)val).Description().ToLower()))
                {
                    tRole = (UserRolesEnum)val;
                    break;
                }
            }
            return tRole;
        }

        /// <summary>
        /// Need to have a special case for Role names as they are received from the XML server
        /// We generate our own role strings, and parse them, but this is an exception
        /// </summary>
        /// <param name="roleName">The role name coming from CYRITRA site</param>
        /// <returns>The role represented by the string, English only</returns>
        public static UserRolesEnum GetRoleFromUsEngString(string roleName)
        {
            UserRolesEnum tRole = UserRolesEnum.MONITOR;
            // Only these four English names are recognized; any other text, including a localized
            // name, gives MONITOR.
            string tUcRole = roleName.ToUpper();
            if (tUcRole.Equals("ADMIN"))
            {
                tRole = UserRolesEnum.ADMIN;
            }
            else if (tUcRole.Equals("MANAGER"))
            {
                tRole = UserRolesEnum.MANAGER;
            }
            else if (tUcRole.Equals("ACCOUNTANT"))
            {
                tRole = UserRolesEnum.ACCOUNTANT;
            }
            else if (tUcRole.Equals("MONITOR"))
            {
                tRole = UserRolesEnum.MONITOR;
            }
            return tRole;
        }

        /// <summary>
        /// Retrieve all localized descriptions for user roles in the system
        /// </summary>
        /// <returns>A list of descriptions that are editable by the user</returns>
        public static List<string> GetAllDescriptions()
        {
            List<string> ret = new List<string>();
            foreach (var val in UserRolesEnum.GetValues(typeof(UserRolesEnum)))
            {
                // The list follows enum declaration order, one entry per enum value.
                ret.Add(((UserRolesEnum)val).Description());
            }
            return ret;
        }
    }

    /// <summary>
    /// Extension to create a description for the Role Enum values
    /// </summary>
    public static class UserRoleExtension
    {
        /// <summary>
        /// Generates a localized description of the role
        /// </summary>
        /// <param name="uRole">The role enum to describe</param>
        /// <returns>A friendly string for the enum value</returns>
        public static string Description(this UserRolesEnum uRole)
        {
            string role = string.Empty;
            switch (uRole)
            {
                case UserRolesEnum.ADMIN:
                    role = Translator.Lang.GetString("@UserRoleExtension_KEY_1");
                    break;

                case UserRolesEnum.MANAGER:
                    role = Translator.Lang.GetString("@UserRoleExtension_KEY_2");
                    break;

                case UserRolesEnum.MONITOR:
                    role = Translator.Lang.GetString("@UserRoleExtension_KEY_3");
                    break;

                case UserRolesEnum.ACCOUNTANT:
                    role = Translator.Lang.GetString("@UserRoleExtension_KEY_4");
                    break;

                default:
                    // A value outside the known roles gets a generic description rather than an
                    // empty string.
                    role = Translator.Lang.GetString("@UserRoleExtension_KEY_5");
                    break;
            }

            return role;
        }
    }

    /// <summary>
    /// Container class for a user role and a language-specific name 
    /// (useful for UI Binding Purposes)
    /// </summary>
    public class UserRoleItem
    {
        /// <summary>
        /// The user role
        /// </summary>
        public UserRolesEnum Role { get; set; }

        /// <summary>
        /// Convenience in case we wish to interrogate as a string
        /// </summary>
        /// <returns>The description of the role this item contains</returns>
        public override string ToString()
        {
            return Role.Description();
        }
    }
}
