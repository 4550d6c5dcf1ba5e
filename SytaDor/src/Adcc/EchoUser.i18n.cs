using Trident;
using SytaDor.auth;

namespace SytaDor.Adcc
{
    /// <summary>
    /// Echo user w/ i18n support
    /// </summary>
    public class EchoUserI18N : EchoUser
    {
        public const int REC_VERSION = 1;

        public RoleEncodingType EncodeType { get; set; }

        public EchoUserI18N()
            :
            base()
        {
            // New users default to UTF-8 role encoding.
            EncodeType = RoleEncodingType.Utf8;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="copyUser"></param>
        public EchoUserI18N(EchoUserI18N copyUser)
            :
            base(copyUser)
        {
            // The encoding type is copied here because it belongs to this subclass, not to the
            // EchoUser part given to the base.
            EncodeType = copyUser.EncodeType;
        }

        /// <summary>
        /// Converts a legacy user to an i18n user
        /// </summary>
        /// <param name="legacyUser"></param>
        public EchoUserI18N(EchoUserLegacy legacyUser)
            :
            base(legacyUser)
        {
            // Users converted from the legacy type are marked SmallAscii, unlike new users, which
            // default to Utf8.
            EncodeType = RoleEncodingType.SmallAscii;
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
