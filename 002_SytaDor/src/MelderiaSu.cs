namespace SytaDor
{
    /// <summary>
    /// A subscriber unit (radio user).
    /// </summary>
    public class MelderiaSu : MelderiaUnitRecord
    {
        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
