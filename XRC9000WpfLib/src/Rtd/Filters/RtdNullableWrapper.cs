/*
 * Wraps an optional struct value for filter lists, where an empty wrapper means no filter and
 * shows localized default text. IsNull drives both Value, which returns null or the boxed value,
 * and ToString, which returns the default text or the value's own text.
 */
using System.Text;
using XRC9000WpfLib.Localization;

namespace XRC9000WpfLib.Rtd.Filters
{
    public class RtdNullableWrapper<T> : IRtdNullWrapper
        where T : struct
    {
        /// <summary>
        /// This runs once as each instance is constructed, so every wrapper, set or empty, makes
        /// one resource lookup.
        /// </summary>
        private string defaultNullText = ProjResourceMgrFact.GetString("@RTD_Filter_All");

        public string DefaultNullText
        {
            get { return defaultNullText; }
        }

        public RtdNullableWrapper()
        {}

        public RtdNullableWrapper(T valueToWrap)
        {
            WrappedNullable = valueToWrap;
        }

        public T? WrappedNullable { get; set; }

        public bool IsNull
        {
            get
            {
                bool isNull = false;

                // For a Nullable<T> both tests check the same thing, so either one alone would
                // give the same result.
                if (WrappedNullable == null)
                {
                    isNull = true;
                }
                else if (WrappedNullable.HasValue == false)
                {
                    isNull = true;
                }

                return isNull;
            }
        }

        public object Value
        {
            get
            {
                object value = null;

                if (!IsNull)
                {
                    return WrappedNullable.Value;
                }

                return value;
            }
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
                value = WrappedNullable.ToString();
            }

            return value;
        }
    }
}
