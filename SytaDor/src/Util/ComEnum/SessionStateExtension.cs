namespace SytaDor.Util.ComEnum
{
    public static class SessionStateExtension
    {
        /// <summary>
        /// The member name, looked up as a key of its own; with no entry the name itself is shown.
        /// </summary>
        public static string Description(this SessionStateEnum value)
        {
            return Translator.Lang.GetDotNetGeneratedString(value.ToString());
        }
    }
}
