namespace SytaDor.Util.ComEnum
{
    public static class SessionShutdownExtension
    {
        /// <summary>
        /// The member name, looked up as a key of its own; with no entry the name itself is shown.
        /// </summary>
        public static string Description(this SessionShutdownEnum value)
        {
            return Translator.Lang.GetDotNetGeneratedString(value.ToString());
        }
    }
}
