/*
 * Message with opcode 129 that carries an encoded configuration as a raw byte array in
 * filePackage, which is null until set.
 */
namespace SytaDor
{
    // Requests save the encoded XRC SNMP config 
    public class CyritraSnmpSave : MelderiaNetMsg
    {
        public const int OP_CODE = 129;

        public byte[] filePackage;

        override public int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }

        override public void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
