namespace XriConfigurationLib
{
    /// <summary>
    /// A radio unit: a subscriber or a talk group, by id.
    /// </summary>
    public class XriUnit
    {
        public int Id { get; set; }
        public UnitType Type { get; set; }
    }
}
