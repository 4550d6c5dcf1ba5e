// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using SytaDor;
using SytaDor.EventLog;
using Trident;

namespace ControllerStandIn
{
    /// <summary>
    /// The logs the controller keeps: the air-time log (a CP controller), the event log (a CP
    /// controller: records of SytaDor's event classes; an XRI: the event-log XML) and the XRI's
    /// call log. The sample records are of 2026-01-01, in UTC.
    /// </summary>
    public partial class ControllerState
    {
        private static readonly DateTime JAVA_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Three calls; emptied when the program clears the air-time logs.
        /// </summary>
        public List<MelderiaAirLogRecord> AirLog { get; private set; } = new List<MelderiaAirLogRecord>
        {
            new MelderiaAirLogRecord { StartTime = JavaTime(8, 0, 0), SourceId = 1001, TargetId = 42, DurationMs = 12500 },
            new MelderiaAirLogRecord { StartTime = JavaTime(8, 3, 10), SourceId = 1002, TargetId = 42, DurationMs = 4000 },
            new MelderiaAirLogRecord { StartTime = JavaTime(9, 15, 0), SourceId = 1003, TargetId = 1001, DurationMs = 61000 }
        };

        /// <summary>
        /// The event log as the controller's firmware versions wrote it: the events logged before
        /// an upgrade in an encoder version 0 file, the later ones in a version 1 file.
        /// </summary>
        public List<MelderiaEvent> EventsBeforeUpgrade { get; private set; } = new List<MelderiaEvent>
        {
            new MelderiaLoginEvent { userName = "admin", TimeStamp = JavaTime(7, 0, 0) },
            new MelderiaSiteConnectEvent { SiteNo = 2, IsConnected = true, TimeStamp = JavaTime(7, 0, 5) }
        };

        public List<MelderiaEvent> EventsAfterUpgrade { get; private set; } = new List<MelderiaEvent>
        {
            new MelderiaEmergencyEvent { SrcId = 1001, TgtId = 42, TimeStamp = JavaTime(8, 30, 0) },
            new MelderiaSiteConnectEvent { SiteNo = 2, IsConnected = false, TimeStamp = JavaTime(8, 45, 0) },
            new MelderiaLoginEvent { userName = "admin", TimeStamp = JavaTime(9, 0, 0) }
        };

        /// <summary>
        /// The XRI's event log: one record of each kind the program shows.
        /// </summary>
        public XElement XriEventLog { get; private set; } = new XElement("XriEventLog",
            new XElement("BootEvent", new XAttribute("Time", "2026-01-01T07:00:00Z"), new XAttribute("Version", "01.06.00.768")),
            new XElement("LoginEvent", new XAttribute("Time", "2026-01-01T07:05:00Z"), new XAttribute("User", "admin")),
            new XElement("ConnectionEvent", new XAttribute("Time", "2026-01-01T07:06:00Z"), new XAttribute("Site", "2"), new XAttribute("State", "Connected")),
            new XElement("SIPConnectionEvent", new XAttribute("Time", "2026-01-01T07:07:00Z"), new XAttribute("Account", "xri-gateway"), new XAttribute("State", "Registered")),
            new XElement("CallFailedEvent", new XAttribute("Time", "2026-01-01T08:10:00Z"), new XAttribute("Caller", "1001"), new XAttribute("Callee", "sip:200"), new XAttribute("Reason", "Busy")),
            new XElement("ResourceRequestDenied", new XAttribute("Time", "2026-01-01T08:20:00Z"), new XAttribute("Unit", "1002")),
            new XElement("RebootEvent", new XAttribute("Time", "2026-01-01T09:00:00Z"), new XAttribute("Reason", "User")));

        /// <summary>
        /// The XRI's call log, one Call element a call; emptied when the program clears it.
        /// </summary>
        public List<XElement> XriCalls { get; private set; } = new List<XElement>
        {
            XriCall("2026-01-01T08:00:00Z", "1001", "sip:200", 35),
            XriCall("2026-01-01T08:12:00Z", "sip:201", "1002", 8),
            XriCall("2026-01-01T09:30:00Z", "1003", "sip:200", 120)
        };

        public byte[] AirLogFile()
        {
            MemoryStream file = new MemoryStream();
            lock (AirLog)
            {
                foreach (MelderiaAirLogRecord record in AirLog)
                {
                    record.Encode(file);
                }
            }
            return file.ToArray();
        }

        public int EventCount
        {
            get { return IsXri ? XriEventLog.Elements().Count() : EventsBeforeUpgrade.Count + EventsAfterUpgrade.Count; }
        }

        /// <summary>
        /// The event log as the controller sends it. A CP controller's is a multi-file: the 16-bit
        /// number of files, then each file as its 32-bit length and an event log file.
        /// </summary>
        public byte[] EventLogFile()
        {
            if (IsXri)
            {
                return Encoding.UTF8.GetBytes(XriEventLog.ToString());
            }

            MemoryStream before = new MemoryStream();
            new MelderiaEventFactoryVersion0().Encode(EventsBeforeUpgrade, before);
            MemoryStream after = new MemoryStream();
            new MelderiaEventFactoryVersion1().Encode(EventsAfterUpgrade, after);

            MemoryStream multiFile = new MemoryStream();
            ByteShift.PutUint16(2, multiFile);
            foreach (MemoryStream file in new[] { before, after })
            {
                ByteShift.PutUint32(file.Length, multiFile);
                file.WriteTo(multiFile);
            }
            return multiFile.ToArray();
        }

        public byte[] XriCallLogFile()
        {
            lock (XriCalls)
            {
                return Encoding.UTF8.GetBytes(new XElement("XriCallLog", XriCalls).ToString());
            }
        }

        private static long JavaTime(int hour, int minute, int second)
        {
            return (long)(new DateTime(2026, 1, 1, hour, minute, second, DateTimeKind.Utc) - JAVA_EPOCH).TotalMilliseconds;
        }

        private static XElement XriCall(string time, string caller, string callee, int durationSeconds)
        {
            return new XElement("Call", new XAttribute("Time", time), new XAttribute("Caller", caller), new XAttribute("Callee", callee),
                new XAttribute("Duration", durationSeconds));
        }
    }
}
