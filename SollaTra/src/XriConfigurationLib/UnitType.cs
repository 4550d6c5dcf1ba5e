namespace XriConfigurationLib
{
    /// <summary>
    /// What a unit id names.
    /// </summary>
    public enum UnitType
    {
        Individual,
        Group
    }
}
