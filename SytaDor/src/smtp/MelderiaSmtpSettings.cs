/*
 * Plain holder of SMTP settings with defaults of port 25, empty strings and false flags. The
 * timeout is a shared constant of 10000 ms.
 */
using SytaDor.Util;

namespace SytaDor.smtp
{
	public class MelderiaSmtpSettings 
	{
		public const int ENCODE_VERSION = 2;
 
		public bool SmtpAuthRequired;
		public string SmtpHostName = "";
		public int SmtpPort = 25;
		public bool IsSslConnection;
		
		public bool IsTslConnection;
		public string SmtpAuthUsername = "";
		public string SmtpAuthPassword = "";
		public const int SmtpSendTimeoutMs = 10000;

	}
}
