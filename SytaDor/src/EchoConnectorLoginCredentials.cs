using System.Text;
using System.IO;
using Trident;

namespace SytaDor
{
    /// <summary>
    /// This class encapsulates the username/password combination required for:
    /// 1. EchoSoft to authenticate with the EchoConnector interface for viewing cad calls.
    /// 2. Auto-generated (relayed) CAD calls opened in this client. This is sent to the target clients as the received call's associated ADCC "device".
    /// </summary>
    public class EchoConnectorLoginCredentials
    {
        #region Private Members

        /// <summary>
        /// Defaults are used when the parameterless constructor is called and Decode is never run.
        /// </summary>
        private string username = "admin";
        private string password = "";

        #endregion

        #region Public Attributes

        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        #endregion

        #region Constructors

        public EchoConnectorLoginCredentials()
        {
        }

        public EchoConnectorLoginCredentials(string username, string password)
        {
            this.username = username;
            this.password = password;
        }

        #endregion

        #region Protocol Methods

        /// <summary>
        /// Counts one prefix byte plus the characters for each string; this matches the encoded
        /// size only if PutString writes a single-byte length and one byte per character.
        /// </summary>
        public int GetLen()
        {
            int len = 0;
            len++;
            len += username.Length;
            len++;
            len += password.Length;

            return len;
        }

        /// <summary>
        /// Username goes before password, and Decode reads them back in that same order.
        /// </summary>
        public void Encode(Stream s)
        {
            StringByteShift.PutString(username, s);
            StringByteShift.PutString(password, s);
        }

        public void Decode(Stream s)
        {
            username = StringByteShift.GetString(s);
            password = StringByteShift.GetString(s);
        }

        #endregion

    }
}
