namespace SytaDor.Util.Xrt
{
    /// <summary>
    /// Parser for XRT 64-bit version (represented as long data type)
    /// </summary>
    public class XrtVersionParser
    {
        /// <summary>
        /// Versions below this value print as major.minor.revision.melderiaRevision; at or above it they
        /// print as major.minor.external.revision.
        /// </summary>
        private const long MINIMUM_XRT_VERSION_SUPPORTING_SR13_XRT_VERSION_FORMAT_CHANGE = 72936103842086912;
        private long xrtVersion;
        private int major;
        private int minor;
        private int external;
        private int internalVersion;
        private int revision;
        private int melderiaRevision;

        public long XrtVersion
        {
            get { return xrtVersion; }
        }
        public int Major
        {
            get { return major; }
        }
        public int Minor
        {
            get { return minor; }
        }
        public int External
        {
            get { return external; }
        }
        public int Internal
        {
            get { return internalVersion; }
        }
        public int Revision
        {
            get { return revision; }
        }
        public int MelderiaRevision
        {
            get { return melderiaRevision; }
        }

        /// <summary>
        /// The fields are split once here, so the getters always reflect the value passed in.
        /// </summary>
        public XrtVersionParser(long xrtVersion)
        {
            this.xrtVersion = xrtVersion;
            ParseXrtVersion();
        }

        /// <summary>
        /// The layout from high to low bits is major 8, minor 8, external 8, internal 8, revision
        /// 16, melderiaRevision 16. For example, 0x0102030400050006 gives 1, 2, 3, 4, 5, 6.
        /// </summary>
        private void ParseXrtVersion()
        {
            // No mask is needed because the shift leaves only the top byte, but a negative version
            // yields a negative major.
            major = (int) (xrtVersion >> 56);
            minor = (int) ((xrtVersion >> 48) & 255);
            external = (int) ((xrtVersion >> 40) & 255);
            internalVersion = (int)((xrtVersion >> 32) & 255);
            revision = (int)((xrtVersion >> 16) & 65535);
            melderiaRevision = (int)((xrtVersion) & 65535);
        }

        public override string ToString()
        {
            string xrtVersionString = string.Empty;
            if (xrtVersion < MINIMUM_XRT_VERSION_SUPPORTING_SR13_XRT_VERSION_FORMAT_CHANGE)
            {
                // format: x.y.z.b
                xrtVersionString = string.Format("{0}.{1}.{2}.{3}", major, minor, revision, melderiaRevision);
            }
            else
            {
                // format: x.y.ee.z
                xrtVersionString = string.Format("{0}.{1}.{2}.{3}", major, minor, external, revision);
            }

            return xrtVersionString;
        }

    }
}
