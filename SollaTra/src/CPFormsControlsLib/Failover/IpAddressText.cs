using System.Net;
using System.Net.Sockets;

namespace CPFormsControlsLib.Failover
{
    /// <summary>
    /// The address boxes of the controller's network forms: an address is dotted IPv4 text, and a
    /// subnet mask travels as a number (0xffffff00 is 255.255.255.0).
    /// </summary>
    internal static class IpAddressText
    {
        /// <summary>
        /// True for an IPv4 address written in full, four numbers with dots between.
        /// </summary>
        public static bool IsValid(string text)
        {
            IPAddress address;
            return text.Split('.').Length == 4 && IPAddress.TryParse(text, out address) && address.AddressFamily == AddressFamily.InterNetwork;
        }

        public static string FromMask(long mask)
        {
            return new IPAddress(new[] { (byte)(mask >> 24), (byte)(mask >> 16), (byte)(mask >> 8), (byte)mask }).ToString();
        }

        public static bool TryParseMask(string text, out long mask)
        {
            mask = 0;
            if (!IsValid(text))
            {
                return false;
            }
            foreach (byte part in IPAddress.Parse(text).GetAddressBytes())
            {
                mask = (mask << 8) | part;
            }
            return true;
        }
    }
}
