using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SytaDor
{
    /// <summary>
    /// The site configuration as the controller sends it: UTF-8 text, one NAME=value line per
    /// parameter. Every parameter is kept, in the controller's order, so an edited configuration
    /// goes back with the ones the program does not know.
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

        private readonly List<string> names = new List<string>();
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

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
                this[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }

        /// <summary>
        /// The parameter names, in the order the controller sent them.
        /// </summary>
        public IList<string> Names
        {
            get { return names.AsReadOnly(); }
        }

        /// <summary>
        /// A parameter's value as text. Setting one also sets the field of that name; a value that
        /// field cannot hold throws (FormatException, OverflowException) and changes nothing.
        /// </summary>
        public string this[string name]
        {
            get { return values[name]; }
            set
            {
                switch (name)
                {
                    case "LOCAL_SITE_ID": LOCAL_SITE_ID = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case "LOCAL_NET_ID": LOCAL_NET_ID = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case "CC_ID": CC_ID = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case "VERSION": Version = ulong.Parse(value, CultureInfo.InvariantCulture); break;
                }
                if (!values.ContainsKey(name))
                {
                    names.Add(name);
                }
                values[name] = value;
            }
        }

        /// <summary>
        /// Writes the parameters as the controller reads them (CyritraSaveConfig).
        /// </summary>
        public void Save(Stream output)
        {
            StreamWriter writer = new StreamWriter(output, new UTF8Encoding(false));
            foreach (string name in names)
            {
                writer.Write(name + "=" + values[name] + "\n");
            }
            writer.Flush();
        }
    }
}
