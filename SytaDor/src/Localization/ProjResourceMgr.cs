using System.Linq;
using System.Reflection;
using System.Resources;

namespace SytaDor.Localization
{
    /// <summary>
    /// Looks keys up in the "Strings" resource table embedded in an assembly. A key with no entry,
    /// or an assembly with no table, gives the key back.
    /// </summary>
    public class ProjResourceMgr
    {
        private readonly ResourceManager resourceManager;

        public ProjResourceMgr(Assembly assembly)
        {
            string baseName = assembly.GetName().Name + ".Strings";
            if (assembly.GetManifestResourceNames().Contains(baseName + ".resources"))
            {
                resourceManager = new ResourceManager(baseName, assembly);
            }
        }

        public string GetString(string key)
        {
            string text = resourceManager == null || key == null ? null : resourceManager.GetString(key);
            return text ?? key;
        }

        /// <summary>
        /// Text that the controller or .NET produced (an enum name, a bool) is looked up as a key
        /// of its own.
        /// </summary>
        public string GetDotNetGeneratedString(string text)
        {
            return GetString(text);
        }
    }
}
