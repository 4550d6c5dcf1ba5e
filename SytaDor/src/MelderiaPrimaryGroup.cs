using Trident;
using SytaDor.Util;

namespace SytaDor
{
    /// <summary>
    /// This group is used exclusively as a read only data structure for sites.  There is no
    /// corresponding group type on the MELDERIA.  (CYRITRA-1781)
    /// </summary>
    public class MelderiaPrimaryGroup : MelderiaGroup
    {
        #region constants
        /// <summary>
        /// This record type is hidden with new, so it applies only when GetRecordType is called,
        /// not through the base constant.
        /// </summary>
        public new const int RECORD_TYPE = 0x03;
        #endregion

        public override int GetRecordType()
        {
            return RECORD_TYPE;
        }
       

    }
}
