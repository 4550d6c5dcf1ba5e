/*
 * Message with opcode 0xE002 that carries login credentials for a password change; Accept
 * dispatches it to the visitor.
 */
namespace SytaDor
{
    public class CyritraChangePasswordRequest : MelderiaNetMsg
    {
        // =================================================================================
        public EchoConnectorLoginCredentials LoginCredentials
        {
            get { return loginCredentials; }
            set { loginCredentials = value; }
        }

        // =================================================================================
        #region op codes

        public const int OP_CODE = 0xE002;
        public override int OpCode { get { return OP_CODE; } }
        #endregion

        // =================================================================================
        #region constructor

        public CyritraChangePasswordRequest() { }

        /// <summary>
        /// The field initializer has already created empty credentials before this body runs, and
        /// this constructor replaces them with the given value.
        /// </summary>
        public CyritraChangePasswordRequest( EchoConnectorLoginCredentials loginCredentials )
        {
            this.loginCredentials = loginCredentials;
        }

        #endregion

        // =================================================================================
        #region Visitor accept methods

        public override void Accept( IMelderiaNetMsgElementVisitor visitor ) { visitor.Visit( this ); }

        #endregion

        /// <summary>
        /// Starts as a new empty credentials object, so a message built with the parameterless
        /// constructor still has credentials to read.
        /// </summary>
        private EchoConnectorLoginCredentials loginCredentials = new EchoConnectorLoginCredentials();
    }
}
