namespace SytaDor
{
    /// <summary>
    /// A message of the controller protocol. Its opcode and MessageId travel in the header; a
    /// reply carries the MessageId of its request.
    /// </summary>
    public abstract class MelderiaNetMsg : IMelderiaNetMsgElement
    {
        public Tuuid MessageId = new Tuuid();

        public abstract int OpCode { get; }

        public abstract void Accept(IMelderiaNetMsgElementVisitor visitor);
    }
}
