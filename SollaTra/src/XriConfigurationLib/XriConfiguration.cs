using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using SollaTra.XRI.Common;

namespace XriConfigurationLib
{
    /// <summary>
    /// The XRI's configuration, as the XRI sends it (CyritraXriConfigReturn.config) and takes it
    /// back (CyritraXriSaveConfig): this class written as XML by XmlSerializer, e.g.
    /// <code>
    /// &lt;XriConfiguration&gt;
    ///   &lt;Alias&gt;XRI&lt;/Alias&gt;
    ///   &lt;TelephoneMode&gt;MANUAL&lt;/TelephoneMode&gt; (or VOX)
    ///   &lt;Sip&gt;&lt;Server&gt;..&lt;/Server&gt;&lt;Port&gt;5060&lt;/Port&gt;&lt;UserName&gt;..&lt;/UserName&gt;&lt;Password&gt;..&lt;/Password&gt;&lt;/Sip&gt;
    ///   &lt;Pin&gt;..&lt;/Pin&gt;
    ///   &lt;Lan1&gt;&lt;IpAddress&gt;..&lt;/IpAddress&gt;&lt;NetMask&gt;..&lt;/NetMask&gt;&lt;Gateway&gt;..&lt;/Gateway&gt;&lt;DNS&gt;..&lt;/DNS&gt;&lt;/Lan1&gt; (to Lan6)
    ///   &lt;SipContacts&gt;&lt;SipContactLookupEntry&gt;&lt;Alias&gt;..&lt;/Alias&gt;&lt;Unit&gt;&lt;Id&gt;..&lt;/Id&gt;&lt;Type&gt;Individual&lt;/Type&gt;&lt;/Unit&gt;&lt;/SipContactLookupEntry&gt;&lt;/SipContacts&gt;
    ///   &lt;SiteInfoList&gt;&lt;XriSiteInfo&gt;&lt;NetworkId&gt;..&lt;/NetworkId&gt;&lt;Type&gt;XRC&lt;/Type&gt;&lt;SiteId&gt;..&lt;/SiteId&gt;&lt;Alias/&gt;&lt;Host/&gt;&lt;Port/&gt;&lt;Note/&gt;&lt;/XriSiteInfo&gt;&lt;/SiteInfoList&gt;
    /// &lt;/XriConfiguration&gt;
    /// </code>
    /// An element left out keeps its default. One configuration is loaded at a time (GetInstance);
    /// IsDirty compares it with the snapshot taken by Load or SnapShot.
    /// </summary>
    public class XriConfiguration
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(XriConfiguration));
        private static XriConfiguration instance;
        private static string snapShot;

        public XriConfiguration()
        {
            Alias = string.Empty;
            Sip = new XriSipConfig();
            Pin = string.Empty;
            Lan1 = new XriLanConfig();
            Lan2 = new XriLanConfig();
            Lan3 = new XriLanConfig();
            Lan4 = new XriLanConfig();
            Lan5 = new XriLanConfig();
            Lan6 = new XriLanConfig();
            SipContacts = new List<SipContactLookupEntry>();
            SiteInfoList = new List<XriSiteInfo>();
        }

        public string Alias { get; set; }
        public TelephoneMode TelephoneMode { get; set; }
        public XriSipConfig Sip { get; set; }

        /// <summary>
        /// The XRI's PIN, digits only; empty for none.
        /// </summary>
        public string Pin { get; set; }

        public XriLanConfig Lan1 { get; set; }
        public XriLanConfig Lan2 { get; set; }
        public XriLanConfig Lan3 { get; set; }
        public XriLanConfig Lan4 { get; set; }
        public XriLanConfig Lan5 { get; set; }
        public XriLanConfig Lan6 { get; set; }
        public List<SipContactLookupEntry> SipContacts { get; set; }
        public List<XriSiteInfo> SiteInfoList { get; set; }

        /// <summary>
        /// Makes the configuration read from input the current one, and snapshots it.
        /// </summary>
        public static void Load(Stream input)
        {
            instance = (XriConfiguration)serializer.Deserialize(input);
            SnapShot();
        }

        /// <summary>
        /// The configuration last loaded; an empty one before any Load.
        /// </summary>
        public static XriConfiguration GetInstance()
        {
            if (instance == null)
            {
                instance = new XriConfiguration();
            }
            return instance;
        }

        /// <summary>
        /// Remembers the current configuration as the one IsDirty compares with.
        /// </summary>
        public static void SnapShot()
        {
            snapShot = GetInstance().ToXml();
        }

        /// <summary>
        /// True when the current configuration differs from the last snapshot.
        /// </summary>
        public static bool IsDirty()
        {
            return GetInstance().ToXml() != snapShot;
        }

        public void SaveToFile(Stream output)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
            using (XmlWriter writer = XmlWriter.Create(output, settings))
            {
                serializer.Serialize(writer, this);
            }
        }

        private string ToXml()
        {
            MemoryStream stream = new MemoryStream();
            SaveToFile(stream);
            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }
}
