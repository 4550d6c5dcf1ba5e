using System;
using System.Linq;


namespace SytaDor
{
    /// <summary>
    /// Different class from CyritraXrtLoginRequest used by I18N clients 
    /// to ensure backward compatibility with Legacy version 7.x and below
	/// Version 9.2.0 Internationalization
	/// OP_CODE is same with CyritraXrtLoginRequest
    /// </summary>
    public class CyritraXrtLoginRequestI18N : MelderiaNetMsg
	{
        /// <summary>
        /// Same opcode as the plain login request, so the receiver must tell the two apart by other
        /// means.
        /// </summary>
        public new const int OP_CODE = 0xE004;
		
		public string Username
		{
			get; set;
		}
		
		/// <summary>
		/// Both the legacy and the current password forms are carried, so older and newer receivers
		/// can each read the one they need.
		/// </summary>
		public string EncryptedPasswordLegacy
		{
			get; set;
		}
		
		public string EncryptedPassword
		{
			get; set;
		}
		
		public override int OpCode 
		{ 
			get { return OP_CODE; } 
		}
		
		public override void Accept(IMelderiaNetMsgElementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
