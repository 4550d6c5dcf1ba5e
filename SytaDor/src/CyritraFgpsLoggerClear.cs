namespace SytaDor
{
    /// <summary>
    /// summary description for CyritraFgpsLoggerClear.
    /// </summary>
    public class CyritraFgpsLoggerClear : MelderiaNetMsg
    {
        public CyritraFgpsLoggerClear()
        {
        }

        public const int OP_CODE = 97;

        override public int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }

        override public void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            // The cast chooses the base MelderiaNetMsg overload of Visit rather than a type-specific
            // one.
            visitor.Visit((MelderiaNetMsg)this);
        }
    }
}
