using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Trident;

namespace SytaDor.EventLog
{
    /// <summary>
    /// Reads and writes event log files of one encoder version.
    /// </summary>
    public abstract class MelderiaEventFactory
    {
        /// <summary>
        /// Every event class, by its EV_TYPE.
        /// </summary>
        private static readonly Dictionary<int, Type> eventTypes = typeof(MelderiaEvent).Assembly.GetTypes()
            .Where(t => t.IsSubclassOf(typeof(MelderiaEvent)) && !t.IsAbstract)
            .ToDictionary(t => (int)t.GetField("EV_TYPE", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(null));

        protected volatile bool isCancel;

        public abstract int EncoderVersion { get; }

        public abstract MelderiaEvent DecodeEvent(Stream s);
        public abstract void EncodeEvent(MelderiaEvent ne, Stream os);
        public abstract void EncodeHeader(Stream os);
        public abstract void Encode(List<MelderiaEvent> eventList, Stream os);
        public abstract void ResetState();

        /// <summary>
        /// Asks a running Encode or DecodeEvent to stop.
        /// </summary>
        public void Stop()
        {
            isCancel = true;
        }

        /// <summary>
        /// Reads a 16-bit event type and gives a new event of that type, or null for a type no
        /// class handles.
        /// </summary>
        protected MelderiaEvent ParseEventIdToEvent(Stream s)
        {
            Type type;
            return eventTypes.TryGetValue(ByteShift.GetUint16(s), out type) ? (MelderiaEvent)Activator.CreateInstance(type) : null;
        }
    }
}
