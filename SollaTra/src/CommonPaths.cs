namespace SollaTra
{
    /// <summary>
    /// Where the program keeps its call log and the call log's configuration. The default
    /// configuration is copied from the embedded resource of that name when the program holds
    /// one.
    /// </summary>
    public static class CommonPaths
    {
        public static readonly string CllLogFolderPath = Main.myPath + "\\Call Log";
        public static readonly string CllLogConfigFilePath = CllLogFolderPath + "\\CllConfig.xml";
        public const string CllLogConfigFileResourcesPath = "SollaTra.CllConfig.xml";
    }
}
