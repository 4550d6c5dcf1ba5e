namespace SytaDor.Fgps
{
    /// <summary>
    /// Server msg to stop streaming FGPS data
    /// </summary>
    public class CyritraFgpsStop : MelderiaNetMsg
    {
        public new const int OP_CODE = 1025;
        public override int OpCode
        {
            get { return OP_CODE; }
        }
        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
