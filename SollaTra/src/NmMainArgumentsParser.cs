/*
 * Turns command-line arguments into connection settings. ParseArgs needs at least seven arguments
 * and reads the connection type at index 2, handing the array to the socket, serial or group
 * parser; anything else returns null. The socket and serial parsers read fixed positions, padding
 * or guarding the optional device type, while the group parser builds a list of socket entries,
 * each with an initial status, from the last line of a file named on the command line. Numeric
 * fields that fail to parse are left at the argument objects' defaults.
 */
using CPFormsControlsLib;
using SytaDor.Connections;
using System;
using System.IO;
using System.Linq;
using System.Net;

namespace SollaTra
{
    public class NmMainArgumentsParser
    {
        /// <summary>
        /// Fewer arguments than this make ParseArgs return null without looking at the type.
        /// </summary>
        public static Int32 ARGS_MIN_LEN = 7;
        const Int32 CONNECTION_TYPE_POSITION = 2;
        /// <summary>
        /// Tokens per record in a group file line; ParseGroupsArgs steps through the tokens in
        /// blocks of this size.
        /// </summary>
        const Int32 TOTAL_GROUP_FILE_TOKENS = 8;


        /// <summary>
        /// Numbered from 0, so an args[2] of "0" means socket, "1" serial and "2" group.
        /// </summary>
        public enum CONNECTION_TYPES
        {
            SOCKET,
            SERIAL,
            GROUP,
        }

        /// <summary>
        /// Group mode reads only the user name and the file path from the command line; each
        /// connection's details come from the file.
        /// </summary>
        public enum GROUP_ARG_POSITIONS
        {
            USERNAME = 1,
            CONNECTION_TYPE = 2,
            PATH_TO_GROUP_FILE = 3,
        }

        public enum GROUP_FILE_CONNECTION_TYPES
        {
            SOCKET_CONNECTION = 1,
            SERIAL_CONNECTION = 2,
        }

        /// <summary>
        /// Offsets within one eight-token group file record.
        /// </summary>
        enum GROUP_FILE_TOKEN_POSITIONS
        {
            CONNECTION_TYPE_OFFSET = 0,
            CONNECTION_NAME_OFFSET = 1,
            HOST_OFFSET = 2,
            IP_ADDRESS_OFFSET = 3,
            PORT_OFFSET = 4,
            DEVICE_OFFSET = 5,
            TOKEN_OFFSET = 6,
            CONNECTION_STATUS_OFFSET = 7,
        }

        enum GROUP_FILE_SERIAL_TOKEN_POSITIONS
        {
            CONNECTION_TYPE_OFFSET = 0,
            CONNECTION_NAME_OFFSET = 1,
            COMM_PORT_NAME_OFFSET = 2,
            BAUD_RATE_OFFSET = 3,
            PHONE_NUMBER_OFFSET = 4,
            DEVICE_OFFSET = 5,
            SECURITY_TOKEN_OFFSET = 6,
        }

        /// <summary>
        /// Index 7 may be absent, since only seven arguments are required.
        /// </summary>
        enum SERIAL_ARG_POSITIONS
        {
            TOKEN = 0,
            USERNAME = 1,
            CONNECTION_TYPE = 2,
            COMM_PORT = 3,
            BAUD_RATE = 4,
            IS_MODEM_CONNECTION = 5,
            PHONE_NUMBER = 6,
            DEVICE_TYPE = 7,
        }

        /// <summary>
        /// With eight or more arguments the device type is read from index 5 as given; shorter
        /// lists are padded first.
        /// </summary>
        enum SOCKET_ARG_POSITIONS
        {
            TOKEN = 0,
            USERNAME = 1,
            CONNECTION_TYPE = 2,
            IPADDRESS = 3,
            PORT = 4,
            DEVICE_TYPE = 5,
        }

        /// <summary>
        /// Returns null when there are fewer than ARGS_MIN_LEN arguments, when the type is not an
        /// integer, or when it is outside 0 to 2; e.g. a type of "3" casts to an undefined enum
        /// value and falls to default.
        /// </summary>
        public MelderiaConnectionArgs ParseArgs(string[] args)
        {
            MelderiaConnectionArgs connArgs = null;

            if (args.Length >= ARGS_MIN_LEN)
            {
                Int32 connectionType;
                if (Int32.TryParse(args[CONNECTION_TYPE_POSITION], out connectionType))
                {
                    CONNECTION_TYPES argType = (CONNECTION_TYPES)connectionType;
                    switch (argType)
                    {
                        case CONNECTION_TYPES.SOCKET:
                            connArgs = this.ParseSocketArgs(args);
                            break;
                        case CONNECTION_TYPES.SERIAL:
                            connArgs = this.ParseSerialArgs(args);
                            break;
                        case CONNECTION_TYPES.GROUP:
                            connArgs = this.ParseGroupsArgs(args);
                            break;
                        default:
                            break;
                    }
                }
            }

            return connArgs;
        }

        MelderiaSocketConnectionArgs ParseSocketArgs(string[] args)
        {
            MelderiaSocketConnectionArgs connArgs = new MelderiaSocketConnectionArgs();

            // With exactly seven arguments "0" is inserted at the device index, shifting args[5]
            // and args[6] up to 6 and 7. Example: [token, user, 0, host, port, a, b] gives device
            // "0", and a and b are not read.
            if (args.Length < 8)
            {
                var list = args.ToList();
                list.Insert((Int32)SOCKET_ARG_POSITIONS.DEVICE_TYPE, "0");
                args = list.ToArray();
            }

            connArgs.SecurityToken = args[(Int32)SOCKET_ARG_POSITIONS.TOKEN];
            connArgs.UserName = args[(Int32)SOCKET_ARG_POSITIONS.USERNAME];
            // The host is copied as given, with no address validation.
            connArgs.Host = args[(Int32)SOCKET_ARG_POSITIONS.IPADDRESS];

            Int32 port = 0;
            // A port that fails to parse is left unset.
            if (Int32.TryParse(args[(Int32)SOCKET_ARG_POSITIONS.PORT], out port))
            {
                connArgs.Port = port;
            }

            Int16 device = 0;
            // Int16.TryParse fails for values outside -32768 to 32767, leaving Device unset.
            if (Int16.TryParse(args[(Int32)SOCKET_ARG_POSITIONS.DEVICE_TYPE], out device))
            {
                connArgs.Device = device;
            }

            return connArgs;
        }

        /// <summary>
        /// With the minimum of 7 arguments the device type is left 0; bool.Parse throws on text
        /// other than true or false.
        /// </summary>
        MelderiaSerialConnectionArgs ParseSerialArgs(string[] args)
        {
            MelderiaSerialConnectionArgs connArgs = new MelderiaSerialConnectionArgs();

            // bool.Parse ignores case and surrounding white space, so "True" and " false " both
            // parse.
            bool isModem = bool.Parse(args[(Int32)SERIAL_ARG_POSITIONS.IS_MODEM_CONNECTION]);
            if (isModem)
            {
                // For a modem the base object is replaced by the modem subclass before any field
                // is set, so the common fields below land on the returned modem object.
                connArgs = new MelderiaModemConnectionArgs
                {
                    DialNumber = args[(Int32)SERIAL_ARG_POSITIONS.PHONE_NUMBER],
                };
            }

            connArgs.SecurityToken = args[(Int32)SERIAL_ARG_POSITIONS.TOKEN];
            connArgs.UserName = args[(Int32)SERIAL_ARG_POSITIONS.USERNAME];
            connArgs.PortName = args[(Int32)SERIAL_ARG_POSITIONS.COMM_PORT];

            Int32 baudRate = 0;
            // A baud rate that fails to parse leaves BaudRate at its default.
            if (Int32.TryParse(args[(Int32)SERIAL_ARG_POSITIONS.BAUD_RATE], out baudRate))
            {
                connArgs.BaudRate = baudRate;
            }

            connArgs.EnableModem = isModem;

            Int32 device = 0;
            // The length check keeps index 7 in range when only seven arguments are given.
            if (args.Length > (Int32)SERIAL_ARG_POSITIONS.DEVICE_TYPE && Int32.TryParse(args[(Int32)SERIAL_ARG_POSITIONS.DEVICE_TYPE], out device))
            {
                connArgs.Device = device;
            }

            return connArgs;
        }

        /// <summary>
        /// Builds socket connection entries from the group file named at args[3]; a missing file
        /// returns an empty group, not null.
        /// </summary>
        MelderiaGroupConnectionArgs ParseGroupsArgs(string[] args)
        {
            MelderiaGroupConnectionArgs connArgs = new MelderiaGroupConnectionArgs();

            string[] connInfo = null;
            string filePath = args[(Int32)GROUP_ARG_POSITIONS.PATH_TO_GROUP_FILE];

            if (File.Exists(filePath))
            {
                using (StreamReader reader = File.OpenText(filePath))
                {
                    string line;
                    // Each line overwrites connInfo, so only the last line of the file is used; an
                    // empty file leaves connInfo null, and a final blank line yields an empty
                    // array and no entries.
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Because empty entries are removed when splitting on ':' and '|', an
                        // empty field does not keep its place and later tokens shift left.
                        connInfo = line.Split(new char[] { ':', '|' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                }

                if (connInfo != null && connInfo.Length > 0)
                {
                    // A seven-token line is taken to lack the device field: "0" is inserted at
                    // offset 5, moving the token and status to offsets 6 and 7.
                    if (connInfo.Length < TOTAL_GROUP_FILE_TOKENS)
                    {
                        var list = connInfo.ToList();
                        list.Insert((Int32)GROUP_FILE_TOKEN_POSITIONS.DEVICE_OFFSET, "0");
                        connInfo = list.ToArray();
                    }

                    // Each block of eight tokens is one record, so a line must hold a multiple of
                    // eight tokens; e.g. sixteen tokens give two entries.
                    for (Int32 i = 0; i < connInfo.Length; i += TOTAL_GROUP_FILE_TOKENS)
                    {
                        // The type token at offset 0 is not read, so every record is built as a
                        // socket entry.
                        Int32 connectionType = (Int32)GROUP_FILE_CONNECTION_TYPES.SOCKET_CONNECTION;
                        // Reading in TCP\IP conenctions(s)
                        if (connectionType == (Int32)GROUP_FILE_CONNECTION_TYPES.SOCKET_CONNECTION)
                        {
                            MelderiaSocketConnArgsWithInitialStatus connWithStatusArgs = new MelderiaSocketConnArgsWithInitialStatus();

                            // The user name comes from the command line and is shared by every
                            // entry.
                            connWithStatusArgs.UserName = args[(Int32)GROUP_ARG_POSITIONS.USERNAME];
                            connWithStatusArgs.ConnectionName = connInfo[i + (Int32)GROUP_FILE_TOKEN_POSITIONS.CONNECTION_NAME_OFFSET];
                            connWithStatusArgs.Host = connInfo[i + (Int32)GROUP_FILE_TOKEN_POSITIONS.HOST_OFFSET];

                            IPAddress ipAddress = null;
                            // A token that is not a valid IP address leaves IpAddress unset; the
                            // host name at offset 2 is stored regardless.
                            if (IPAddress.TryParse(
                                connInfo[i + (Int32)GROUP_FILE_TOKEN_POSITIONS.IP_ADDRESS_OFFSET],
                                out ipAddress))
                            {
                                connWithStatusArgs.IpAddress = ipAddress;
                            }

                            Int32 port;
                            if (Int32.TryParse(connInfo[i + (Int32)GROUP_FILE_TOKEN_POSITIONS.PORT_OFFSET], out port))
                            {
                                connWithStatusArgs.Port = port;
                            }

                            Int32 deviceType;
                            if (Int32.TryParse(connInfo[i + (Int32)GROUP_FILE_TOKEN_POSITIONS.DEVICE_OFFSET], out deviceType))
                            {
                                connWithStatusArgs.Device = deviceType;
                            }

                            string token = connInfo[i + (Int32)GROUP_FILE_TOKEN_POSITIONS.TOKEN_OFFSET];
                            // The literal text "null" marks a record without a security token.
                            if (!token.Equals("null"))
                            {
                                connWithStatusArgs.SecurityToken = token;
                            }

                            var connectionStatus = MelderiaNetConnection.NncStatus.Disconnected;
                            Int32 fromGroupFileStatus;
                            // Only ConnectionEstablished and Connected are kept; any other number,
                            // or text that does not parse, starts the entry as Disconnected.
                            if (Int32.TryParse(connInfo[i + (Int32)GROUP_FILE_TOKEN_POSITIONS.CONNECTION_STATUS_OFFSET], out fromGroupFileStatus))
                            {
                                connectionStatus = (MelderiaNetConnection.NncStatus)fromGroupFileStatus;
                            }
                            if (connectionStatus == MelderiaNetConnection.NncStatus.ConnectionEstablished || connectionStatus == MelderiaNetConnection.NncStatus.Connected)
                            {
                                connWithStatusArgs.InitialStatus = connectionStatus;
                            }
                            else
                            {
                                connWithStatusArgs.InitialStatus = MelderiaNetConnection.NncStatus.Disconnected;
                            }

                            // Every entry gets the same timeout of 30000.
                            connWithStatusArgs.TimeoutIntervalMs = 30000;
                            // Entries are appended in file order.
                            connArgs.ArgumentsList.AddLast(connWithStatusArgs);
                        }
                    }
                }
            }

            return connArgs;
        }
    }
}
