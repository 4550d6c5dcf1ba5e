// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System;
using System.Globalization;
using System.Net;
using SytaDor.Failover;

namespace ControllerStandIn
{
    /// <summary>
    /// Site control: the clock, the LAN settings, the failover configuration and the features of
    /// the controller.
    /// </summary>
    public partial class ControllerState
    {
        /// <summary>
        /// What the site's clock is ahead of the machine's clock (negative when behind).
        /// </summary>
        public TimeSpan ClockOffset { get; set; }

        public DateTime Now
        {
            get { return DateTime.UtcNow + ClockOffset; }
        }

        public string IpAddress { get; set; } = IPAddress.Loopback.ToString();
        public long SubnetMask { get; set; } = 0xff000000;
        public string Gateway { get; set; } = "";

        public int NetworkId
        {
            get { return int.Parse(Config["LOCAL_NET_ID"], CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// The addresses of the failover configuration; the role and state are Role and State.
        /// </summary>
        public CyritraFailoverConfigResp FailoverConfig { get; set; } = new CyritraFailoverConfigResp();

        /// <summary>
        /// The controller's features, as the NAME=value lines of its feature file.
        /// </summary>
        public string Features { get; set; } = "SerialNo=STANDIN0001\r\nNetworkEnabled=True\r\nNumFastGpsChannels=4\r\n";

        /// <summary>
        /// Puts the site configuration back to the one a new controller has.
        /// </summary>
        public void ResetConfiguration()
        {
            Config = new ControllerState(User, Password, Token).Config;
        }
    }
}
