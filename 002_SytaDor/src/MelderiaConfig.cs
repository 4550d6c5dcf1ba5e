using System.Globalization;
using System.IO;

namespace SytaDor
{
    /// <summary>
    /// The site configuration as the controller sends it: UTF-8 text, one NAME=value line per
    /// parameter.
    /// </summary>
    public class MelderiaConfig
    {
        public int LOCAL_SITE_ID;
        public int LOCAL_NET_ID;
        /// <summary>
        /// The repeater peer id of the control channel.
        /// </summary>
        public int CC_ID;
        /// <summary>
        /// The controller software version, packed as CyritraMelderiaInfoResp packs it.
        /// </summary>
        public ulong Version;

        public MelderiaConfig(Stream input)
        {
            StreamReader reader = new StreamReader(input);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                int eq = line.IndexOf('=');
                if (eq < 0)
                {
                    continue;
                }
                string value = line.Substring(eq + 1).Trim();
                switch (line.Substring(0, eq).Trim())
                {
                    case "LOCAL_SITE_ID": LOCAL_SITE_ID = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case "LOCAL_NET_ID": LOCAL_NET_ID = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case "CC_ID": CC_ID = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case "VERSION": Version = ulong.Parse(value, CultureInfo.InvariantCulture); break;
                }
            }
        }
    }
}
