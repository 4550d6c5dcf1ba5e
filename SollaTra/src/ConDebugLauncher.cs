/*
 * Turns a connection config file plus a user name and password into a set of network connections,
 * then records their outcome in a group file. The constructor takes config path, user and password
 * from the argument array, and Start parses the config file into serial, modem or socket argument
 * objects. Each connection is opened on a thread-pool thread, and a half-second timer polls them
 * until none is still pending. The timer then writes the group file, disconnects everything and
 * raises ConnectionsCompleted. NMArguments returns the argument array that points a later step at
 * that group file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.IO.Ports;
using SytaDor.Connections;
using SytaDor.auth;
using SytaDor.Fgps;
using System.Threading;
using System.IO;
using System.Timers;
using Trident;

namespace SollaTra
{
    public class ConDebugLauncher
    {
        #region Enumerations

        /// <summary>
        /// Indexes into the launch argument array; the constructor needs at least
        /// DEBUG_LAUNCH_ARG_LEN (3) entries in this order.
        /// </summary>
        public enum DEBUG_LAUNCH_ARG_POSITIONS
        {
            CONFIG_PATH,
            USER,
            PASS,
        }

        /// <summary>
        /// Token offsets within one serial record, counted from its connection-type token; a serial
        /// record spans all six tokens.
        /// </summary>
        public enum DEBUG_FILE_SERIAL_TOKENS
        {
            CONNECTION_TYPE,
            COMM_PORT,
            BAUD_RATE,
            ENABLE_MODEM,
            PHONE_NUMBER,
            DEVICE
        }

        /// <summary>
        /// Token offsets within one socket record; a socket record spans four tokens, which is also
        /// the loop stride Start uses.
        /// </summary>
        public enum DEBUG_FILE_SOCKET_TOKENS
        {
            CONNECTION_TYPE,
            IP_ADRESS,
            PORT,
            DEVICE
        }

        public static int DEBUG_LAUNCH_ARG_LEN = 3;
        /// <summary>
        /// Start advances by this many tokens after every record; serial records add the extra
        /// tokens on top of it.
        /// </summary>
        public static int DEBUG_LAUNCH_FILE_TOKEN_LEN = 4;

        #endregion

        #region Fields
               
        private string configPath = "";
        private string userName = "";
        private string passWord = "";
        /// <summary>
        /// Fixed location the group file is written to by CreateGroupFile and handed out through
        /// NMArguments.
        /// </summary>
        private string groupFilePath = "";

        /// <summary>
        /// Polls connection state every 500 ms; Elapsed fires on a thread-pool thread, not the
        /// caller's thread.
        /// </summary>
        private System.Timers.Timer timerConnCheck = new System.Timers.Timer(500);

        /// <summary>
        /// Filled by CreateConnections and read by the timer, the disconnect step and the
        /// group-file writer.
        /// </summary>
        private List<MelderiaNetConnection> connectionList = new List<MelderiaNetConnection>();

        #endregion

        #region Events

        /// <summary>
        /// Raised from the timer thread after the group file is written and every connection has
        /// been disconnected.
        /// </summary>
        public event EventHandler ConnectionsCompleted = null;
        #endregion

        #region Properties

        public string[] NMArguments
        {
            get
            {
                // Every slot starts as the literal "NULL" so positions not set below still carry a
                // value.
                string[] args = new string[NmMainArgumentsParser.ARGS_MIN_LEN];
                for (int i = 0; i < NmMainArgumentsParser.ARGS_MIN_LEN; i++)
                {
                    args[i] = "NULL";
                }

                args[(int)NmMainArgumentsParser.GROUP_ARG_POSITIONS.USERNAME] = this.userName;
                // Connection type "2" is passed as a string, the same code the config file uses
                // for serial records.
                args[(int)NmMainArgumentsParser.GROUP_ARG_POSITIONS.CONNECTION_TYPE] = "2";
                args[(int)NmMainArgumentsParser.GROUP_ARG_POSITIONS.PATH_TO_GROUP_FILE] = this.groupFilePath;
                return args;
            }
        }

        #endregion

        #region Constructors
        public ConDebugLauncher(string[] args)
        {
            string cPdir = @"C:\ProgramData\Pritatro Solutions";
            this.groupFilePath = Path.Combine(cPdir, "Connections.nml");
            // Throws if args has fewer than three entries; no further check is made on the values.
            this.configPath = args[(int)ConDebugLauncher.DEBUG_LAUNCH_ARG_POSITIONS.CONFIG_PATH];
            this.userName = args[(int)ConDebugLauncher.DEBUG_LAUNCH_ARG_POSITIONS.USER];
            this.passWord = args[(int)ConDebugLauncher.DEBUG_LAUNCH_ARG_POSITIONS.PASS];

        }
        #endregion

        #region Methods
        public void Start()
        {
            List<MelderiaSingleConnectionArgs> sckConnArgsList = new List<MelderiaSingleConnectionArgs>();
            List<string> fileLines = new List<string>();

            // A missing config file is not an error: the list stays empty, no connections are
            // created, and the first timer tick writes an empty group file.
            if (File.Exists(this.configPath))
            {
                using (StreamReader sr = File.OpenText(this.configPath))
                {
                    string strLine;
                    //file format, tokens separated by ':' or ',':
                    //serial: 2:(COM port):(BaudRate):(Enable Modem true/false):(Phone number):(Device ID)
                    //socket: 1:(IP address):(Port):(Device ID)
                    while ((strLine = sr.ReadLine()) != null)
                    {
                        // Tokens from all lines go into one flat list, so records are found by
                        // position, not by line; a record may span lines or share a line with
                        // another.
                        fileLines.AddRange(strLine.Split(new char[] { ':', ',' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }

                if (fileLines.Count > 0)
                {
                    for (int i = 0; i < fileLines.Count; i += ConDebugLauncher.DEBUG_LAUNCH_FILE_TOKEN_LEN)
                    {
                        int cType = 0;
                        // A first token that is not an integer, or an integer other than 1 or 2,
                        // just moves on by four tokens.
                        if (int.TryParse(fileLines[i], out cType))
                        {
                            if (cType == 2) //serial
                            {
                                // bool.Parse accepts only "true" or "false" (any case) and throws
                                // on anything else, which aborts the whole Start call.
                                bool modemOn = bool.Parse(fileLines[i + (int)ConDebugLauncher.DEBUG_FILE_SERIAL_TOKENS.ENABLE_MODEM]);

                                MelderiaSerialConnectionArgs argSckArgs = new MelderiaSerialConnectionArgs();
                                if (modemOn)
                                {
                                    // The modem subtype replaces the plain serial object, so the
                                    // port, baud and device values set below land on the modem
                                    // args too.
                                    MelderiaModemConnectionArgs argModAs = new MelderiaModemConnectionArgs();
                                    argModAs.EnableModem = true;
                                    argModAs.TimeoutIntervalMs = 60000;
                                    argModAs.DialNumber = fileLines[i + (int)ConDebugLauncher.DEBUG_FILE_SERIAL_TOKENS.PHONE_NUMBER];
                                    argSckArgs = argModAs;

                                }

                                argSckArgs.PortName = fileLines[i + (int)ConDebugLauncher.DEBUG_FILE_SERIAL_TOKENS.COMM_PORT];
                                argSckArgs.ConnectionName = argSckArgs.PortName;

                                int baudRate = 0;
                                // An unparsable baud rate or device code leaves that property at
                                // whatever the args object starts with.
                                if (int.TryParse(fileLines[i + (int)ConDebugLauncher.DEBUG_FILE_SERIAL_TOKENS.BAUD_RATE], out baudRate))
                                {
                                    argSckArgs.BaudRate = baudRate;
                                }


                               

                                int deviceCode = 0;
                                if (int.TryParse(fileLines[i + (int)ConDebugLauncher.DEBUG_FILE_SERIAL_TOKENS.DEVICE], out deviceCode))
                                {
                                    argSckArgs.Device = deviceCode;
                                 
  
                                }


                                sckConnArgsList.Add(argSckArgs);
                                // Serial records have six tokens, but the loop only steps four, so
                                // this adds the extra two (6 − 4).
                                i += Enum.GetNames(typeof(DEBUG_FILE_SERIAL_TOKENS)).Length - ConDebugLauncher.DEBUG_LAUNCH_FILE_TOKEN_LEN;
                            }

                            else if (cType == 1) //socket
                            {
                                MelderiaSocketConnectionArgs argSckArgs = new MelderiaSocketConnectionArgs();
                                // Host always keeps the raw token; IpAddress is set only if that
                                // token parses as an IP literal.
                                argSckArgs.Host = fileLines[i + (int)ConDebugLauncher.DEBUG_FILE_SOCKET_TOKENS.IP_ADRESS];
                                IPAddress ipAddress = null;
                                if (IPAddress.TryParse(fileLines[i + (int)ConDebugLauncher.DEBUG_FILE_SOCKET_TOKENS.IP_ADRESS], out ipAddress))
                                {
                                    argSckArgs.IpAddress = ipAddress;
                                }

                                int port = 0;
                                if (int.TryParse(fileLines[i + (int)ConDebugLauncher.DEBUG_FILE_SOCKET_TOKENS.PORT], out port))
                                {
                                    argSckArgs.Port = port;
                                }

                                int deviceCode = 0;
                                if (int.TryParse(fileLines[i + (int)ConDebugLauncher.DEBUG_FILE_SOCKET_TOKENS.DEVICE], out deviceCode))
                                {
                                    argSckArgs.Device = deviceCode;
                                }

                                sckConnArgsList.Add(argSckArgs);
                            }

                            

                        }
                    }
                }

            }
            
            // Runs even when the list is empty, so the timer still starts and the completion path
            // still runs.
            this.CreateConnections(sckConnArgsList, this.userName, this.passWord);



            // The handler is attached on every Start call, so calling Start twice adds a second
            // subscription.
            this.timerConnCheck.Elapsed += new ElapsedEventHandler(timerConnCheck_Elapsed);
            this.timerConnCheck.Start();

        }


        private void CreateConnections(List<MelderiaSingleConnectionArgs> argList, string userName, string decryptedPassword)
        {
            // Each connection gets the same user name and both encodings of the same password
            // before it is queued.
            MelderiaNetConnection netConn;
            foreach (MelderiaSingleConnectionArgs args in argList)
            {
                netConn = new MelderiaNetConnection();
                netConn.Args = args;

                netConn.UserLoginArgs = new UserArgs();
                netConn.UserLoginArgs.Username = userName;
                netConn.UserLoginArgs.EncryptedPasswordLegacy = ByteShift.EncryptPasswordAscii(decryptedPassword);
                netConn.UserLoginArgs.EncryptedPassword = ByteShift.EncryptPasswordUtf8(decryptedPassword);
                netConn.ConnStatusChanged += new NetConStatusChangedHandler(netConn_ConnStatusChanged);

                connectionList.Add(netConn);

                // Connect runs on a pool thread, so this loop returns at once and state is checked
                // later by the timer.
                ThreadPool.QueueUserWorkItem(new WaitCallback(StartConnection), netConn);

            }
        }

        private void netConn_ConnStatusChanged(object sender, NetConStatusChangedEventArgs args)
        {

        }
        
        private void StartConnection(object netConnObj)
        {
            // The "as" cast turns anything that is not a MelderiaNetConnection into a no-op.
            MelderiaNetConnection con = netConnObj as MelderiaNetConnection;
            if (con != null)
            {
                con.Connect();
            }

        }

        private void timerConnCheck_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first keeps a slow tick from overlapping the next one; the timer is
            // restarted only if work remains.
            this.timerConnCheck.Stop();
            bool allConnected = true;

            foreach (MelderiaNetConnection netConn in this.connectionList)
            {
                // A connection counts as finished once it is authenticated, unauthorized or
                // disconnected; the first one still in another state ends the scan. An empty list
                // counts as finished.
                if (!netConn.IsAuthenticated && netConn.Status != MelderiaNetConnection.NncStatus.Unauthorized && netConn.Status != MelderiaNetConnection.NncStatus.Disconnected)
                {
                    allConnected = false;
                    break;
                }
                Console.Write("DONE");
            }

            if (allConnected)
            {
                // The group file is written before disconnecting, so each connection's status and
                // security token are recorded while it is still connected.
                this.CreateGroupFile();
                this.DisconnectConnections();
                // Pauses the timer thread for two seconds between disconnecting and raising
                // ConnectionsCompleted.
                System.Threading.Thread.Sleep(2000);
                if (this.ConnectionsCompleted != null)
                {
                    this.ConnectionsCompleted(this, EventArgs.Empty);
                }
            }
            else
            {
                // Not done yet: polling resumes and the check repeats 500 ms later.
                this.timerConnCheck.Start();
            }
        }
        private void DisconnectConnections()
        {
            foreach (MelderiaNetConnection netConn in this.connectionList)
            {
                netConn.Disconnect();

            }
        }

        /// <summary>
        /// Writes one record per connection, each ended with "|": serial is
        /// "type:port:port:baud:dial-or-null:device:token:status" and socket is
        /// "type:ip:host:ip:port:device:token:status". The type codes come from
        /// NmMainArgumentsParser.
        /// </summary>
        private void CreateGroupFile()
        {
            StringBuilder sb = new StringBuilder();
            if (this.connectionList != null)
            {
                foreach (MelderiaNetConnection netConn in this.connectionList)
                {
                    MelderiaSerialConnectionArgs serialArgs;
                    if (netConn.Args is MelderiaSerialConnectionArgs)
                    {
                        serialArgs = netConn.Args as MelderiaSerialConnectionArgs;
                        if (serialArgs is MelderiaModemConnectionArgs)
                        {
                            var modemArgs = netConn.Args as MelderiaModemConnectionArgs;
                            if (String.IsNullOrEmpty(modemArgs.DialNumber))
                            {
                                // Changes the connection's own args, so an empty dial number stays
                                // "null" after the file is written.
                                modemArgs.DialNumber = "null";
                            }
                            serialArgs = modemArgs;
                        }
                        if (serialArgs != null)
                        {
                            sb.Append((int)NmMainArgumentsParser.GROUP_FILE_CONNECTION_TYPES.SERIAL_CONNECTION)
                                .Append(":").Append(serialArgs.PortName)
                                .Append(":").Append(serialArgs.PortName)
                                .Append(":").Append(serialArgs.BaudRate)
                                .Append(":");

                            // A dial number is written only for modem args with EnableModem set;
                            // every other serial record gets the placeholder "null".
                            if (serialArgs.EnableModem && serialArgs is MelderiaModemConnectionArgs)
                            {
                                sb.Append(((MelderiaModemConnectionArgs)serialArgs).DialNumber).Append(":");
                            }
                            else
                            {
                                sb.Append("null").Append(":");
                            }

                            sb.Append(serialArgs.Device).Append(":");

                        }
                    }
                    else if (netConn.Args is MelderiaSocketConnectionArgs)
                    {
                        MelderiaSocketConnectionArgs socketArgs = netConn.Args as MelderiaSocketConnectionArgs;
                        if (socketArgs != null)
                        {
                            sb.Append((int)NmMainArgumentsParser.GROUP_FILE_CONNECTION_TYPES.SOCKET_CONNECTION)
                                .Append(":").Append(socketArgs.IpAddress.ToString())
                                .Append(":").Append(socketArgs.Host)
                                .Append(":").Append(socketArgs.IpAddress.ToString())
                                .Append(":").Append(socketArgs.Port)
                                .Append(":").Append(socketArgs.Device)
                                .Append(":");
                        }
                    }

                    // An empty security token is written as "null" so the record keeps its field
                    // count.
                    if (netConn.SecurityToken.Length > 0)
                    {
                        sb.Append(netConn.SecurityToken).Append(":");
                    }
                    else
                    {
                        sb.Append("null").Append(":");
                    }



                    //the file stores the status state
                    sb.Append((int)netConn.Status)
                        .Append("|");
                }
            }

            // CreateDirectory does nothing if the folder exists, and FileMode.Create truncates any
            // earlier group file.
            Directory.CreateDirectory(Path.GetDirectoryName(groupFilePath));
            using (FileStream fs = new FileStream(groupFilePath, FileMode.Create))
            {
                // Written as ASCII, so any non-ASCII character in names or tokens turns into "?".
                byte[] info = Encoding.ASCII.GetBytes(sb.ToString());
                fs.Write(info, 0, info.Length);
                fs.Flush();
                fs.Close();
            }
        }
        
        #endregion
    }
}
