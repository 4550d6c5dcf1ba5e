using SytaDor.Localization;

namespace Translator
{
    /// <summary>
    /// The program's string table (see ProjResourceMgr).
    /// </summary>
    public static class Lang
    {
        /// <summary>
        /// Strings are read from the resources of the assembly that holds Lang.
        /// </summary>
        private static readonly ProjResourceMgr resources = new ProjResourceMgr(typeof(Lang).Assembly);

        public static string GetString(string key)
        {
            return resources.GetString(key);
        }

        public static string GetDotNetGeneratedString(string text)
        {
            return resources.GetDotNetGeneratedString(text);
        }
    }
}
