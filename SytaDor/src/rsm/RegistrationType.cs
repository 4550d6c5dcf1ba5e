namespace SytaDor.rsm
{
    /// <summary>
    /// Which id a registration error is about.
    /// </summary>
    public enum RegistrationType
    {
        Unknown,
        Suid,
        Gid
    }
}
