using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Trident;

namespace SytaDor
{
    /// <summary>
    /// Frames messages on the wire and builds them from the bytes that arrive. A message is a
    /// header (16-bit opcode, the 16-byte MessageId, 32-bit body length, all big-endian) and the
    /// body that MelderiaNetMsgEncoder writes. Bytes may arrive in any pieces: Read keeps what is
    /// incomplete until the rest comes.
    /// </summary>
    public class MelderiaNetMsgBuilder : IMelderiaNetMsgBuilder
    {
        public const int HEADER_LEN = 2 + Tuuid.LENGTH + 4;

        /// <summary>
        /// Every message class the visitor names, by opcode.
        /// </summary>
        private static readonly Dictionary<int, Type> messageTypes = typeof(IMelderiaNetMsgElementVisitor).GetMethods()
            .Select(m => m.GetParameters()[0].ParameterType)
            .Where(t => typeof(MelderiaNetMsg).IsAssignableFrom(t) && !t.IsAbstract)
            .ToDictionary(t => ((MelderiaNetMsg)Activator.CreateInstance(t)).OpCode);

        private readonly MelderiaNetMsgEncoder encoder = new MelderiaNetMsgEncoder();
        private readonly Queue<MelderiaNetMsg> built = new Queue<MelderiaNetMsg>();
        private MemoryStream received = new MemoryStream();

        /// <summary>
        /// The body of the message being built.
        /// </summary>
        protected MemoryStream tempMsgBuf = new MemoryStream();
        protected int opcode;
        protected MelderiaNetMsgDecoder decoder = new MelderiaNetMsgDecoder();

        /// <summary>
        /// Whether the controller takes the I18N forms of the login messages.
        /// </summary>
        public bool IsI18N { get; set; }

        /// <summary>
        /// Raised when the header of a message has arrived, before its body is built.
        /// </summary>
        public event EventHandler<ProcessingMsgEventArgs> ProcessingMsg;

        public bool Read(byte[] buf)
        {
            return Read(buf, 0, buf.Length);
        }

        /// <summary>
        /// True when at least one whole message is ready.
        /// </summary>
        public bool Read(byte[] buf, int start, int len)
        {
            received.Seek(0, SeekOrigin.End);
            received.Write(buf, start, len);
            byte[] bytes = received.GetBuffer();
            long available = received.Length;

            int pos = 0;
            while (available - pos >= HEADER_LEN)
            {
                MemoryStream header = new MemoryStream(bytes, pos, HEADER_LEN);
                int code = ByteShift.GetUint16(header);
                byte[] id = new byte[Tuuid.LENGTH];
                ByteShift.ReadInput(header, id, 0, id.Length);
                long bodyLen = ByteShift.GetUint32(header);
                if (available - pos - HEADER_LEN < bodyLen)
                {
                    if (ProcessingMsg != null)
                    {
                        ProcessingMsg(this, new ProcessingMsgEventArgs(code, available - pos - HEADER_LEN, bodyLen));
                    }
                    break;
                }
                opcode = code;
                tempMsgBuf = new MemoryStream(bytes, pos + HEADER_LEN, (int)bodyLen);
                pos += HEADER_LEN + (int)bodyLen;

                MelderiaNetMsg msg = CreateMessage();
                if (msg != null)
                {
                    msg.Accept(decoder);
                    msg.MessageId = new Tuuid(id);
                    built.Enqueue(msg);
                }
            }
            if (pos > 0)
            {
                MemoryStream rest = new MemoryStream();
                rest.Write(bytes, pos, (int)available - pos);
                received = rest;
            }
            return built.Count > 0;
        }

        /// <summary>
        /// A new, empty message for the opcode of the body in tempMsgBuf, with the decoder
        /// holding that body; null for an opcode nobody knows.
        /// </summary>
        protected virtual MelderiaNetMsg CreateMessage()
        {
            decoder.Populate(tempMsgBuf.ToArray());
            Type type;
            return messageTypes.TryGetValue(opcode, out type) ? (MelderiaNetMsg)Activator.CreateInstance(type) : null;
        }

        public MelderiaNetMsg Next()
        {
            return built.Count > 0 ? built.Dequeue() : null;
        }

        /// <summary>
        /// Takes every message built so far.
        /// </summary>
        public IEnumerable<MelderiaNetMsg> All()
        {
            List<MelderiaNetMsg> all = built.ToList();
            built.Clear();
            return all;
        }

        /// <summary>
        /// The number of messages built and not yet taken.
        /// </summary>
        public int Size()
        {
            return built.Count;
        }

        public byte[] Encode(MelderiaNetMsg msg)
        {
            byte[] body = encoder.Encode(msg);
            MemoryStream ms = new MemoryStream();
            ByteShift.PutUint16(msg.OpCode, ms);
            ms.Write(msg.MessageId.val, 0, Tuuid.LENGTH);
            ByteShift.PutUint32(body.Length, ms);
            ms.Write(body, 0, body.Length);
            return ms.ToArray();
        }
    }

    public class ProcessingMsgEventArgs : EventArgs
    {
        public ProcessingMsgEventArgs(int opCode, long bytesReceived, long bodyLength)
        {
            OpCode = opCode;
            BytesReceived = bytesReceived;
            BodyLength = bodyLength;
        }

        public int OpCode { get; private set; }
        public long BytesReceived { get; private set; }
        public long BodyLength { get; private set; }
    }
}
