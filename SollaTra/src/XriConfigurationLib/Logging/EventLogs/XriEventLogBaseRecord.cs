using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace XriConfigurationLib.Logging.EventLogs
{
    /// <summary>
    /// One record of the XRI event log, a child element of XriEventLog whose name is the kind of
    /// event, e.g. &lt;RebootEvent Time="2026-01-01T08:00:00Z" Reason="Power" /&gt;: Time is an
    /// xs:dateTime, every other attribute is a detail, shown as "Name: value" in document order.
    /// </summary>
    public abstract class XriEventLogBaseRecord
    {
        private const string TIME_ATTRIBUTE = "Time";

        private List<KeyValuePair<string, string>> details = new List<KeyValuePair<string, string>>();

        public DateTime Time { get; private set; }

        public abstract string DisplayEventType { get; }

        public string DisplayDetails
        {
            get { return string.Join(", ", details.Select(detail => detail.Key + ": " + detail.Value)); }
        }

        public void FromChildXmlElement(XElement element)
        {
            Time = XmlConvert.ToDateTime((string)element.Attribute(TIME_ATTRIBUTE), XmlDateTimeSerializationMode.Local);
            details = element.Attributes()
                             .Where(attribute => attribute.Name.LocalName != TIME_ATTRIBUTE)
                             .Select(attribute => new KeyValuePair<string, string>(attribute.Name.LocalName, attribute.Value))
                             .ToList();
        }
    }
}
