namespace SytaDor.Fgps
{
    /// <summary>
    /// Server msg to stop streaming FGPS data
    /// </summary>
    public class CyritraFgpsStop : MelderiaNetMsg
    {
        /// <summary>
        /// The OpCode getter repeats this literal, so the two must change together.
        /// </summary>
        public new const int OP_CODE = 1025;
        public override int OpCode
        {
            get { return 1025; }
        }
        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
