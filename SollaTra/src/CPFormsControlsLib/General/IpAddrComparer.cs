/*
 * Compares the address bytes. Length comes first, then the bytes in order.
 */
using System.Collections.Generic;
using System.Net;

namespace CPFormsControlsLib.General
{
    /// <summary>
    /// Orders addresses numerically, byte by byte; IPv4 before IPv6.
    /// </summary>
    public class IpAddrComparer : IComparer<IPAddress>
    {
        public int Compare(IPAddress x, IPAddress y)
        {
            byte[] xBytes = x.GetAddressBytes();
            byte[] yBytes = y.GetAddressBytes();

            if (xBytes.Length != yBytes.Length)
            {
                // IPv4 gives 4 bytes and IPv6 gives 16, which is why IPv4 sorts first.
                return xBytes.Length.CompareTo(yBytes.Length);
            }

            for (int i = 0; i < xBytes.Length; i++)
            {
                if (xBytes[i] != yBytes[i])
                {
                    return xBytes[i].CompareTo(yBytes[i]);
                }
            }

            return 0;
        }
    }
}
