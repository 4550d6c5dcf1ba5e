namespace SytaDor
{
    /// <summary>
    /// A subscriber unit (radio user).
    /// </summary>
    public class MelderiaSu : MelderiaUnitRecord
    {
        /// <summary>
        /// A disabled subscriber stays registered but may not use the site.
        /// </summary>
        public bool Disabled;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
