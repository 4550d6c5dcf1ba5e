/*
 * Specializes the generic nullable wrapper for CallRequestTypeEnum, so a filter entry shows the
 * enum's Description() text instead of its plain ToString, and shows the inherited localized
 * default text when it is empty.
 */
using XRC9000WpfLib.Localization;
using SytaDor.Util.ComEnum;

namespace XRC9000WpfLib.Rtd.Filters
{
    public class RtdNullableSessionTypeWrapper : RtdNullableWrapper<CallRequestTypeEnum>
    {
        public RtdNullableSessionTypeWrapper()
            : base()
        {
        }

        public RtdNullableSessionTypeWrapper(CallRequestTypeEnum sessionType)
            : base(sessionType)
        {
        }

        public override string ToString()
        {
            string value = string.Empty;

            if (IsNull)
            {
                value = DefaultNullText;
            }
            else
            {
                value = WrappedNullable.Value.Description();
            }

            return value;
        }
    }
}
