/*
 * Wraps one resource-property pair as an option in the resource filter list. ToString gives the
 * localized @RTD_Filter_All text for the null option and the pair's own text otherwise. Value
 * hands the bare pair to RtdNullWrapperComparer, which puts the null option first and orders the
 * rest with Comparer.Default, so a non-null pair must be comparable.
 */
using XRC9000WpfLib.Localization;

namespace XRC9000WpfLib.Rtd.Filters
{
    /// <summary>
    /// A resource filter option; a null pair stands for "no filter".
    /// </summary>
    public class RtdNullResourcePropertyPairWrapper : IRtdNullWrapper
    {
        /// <summary>
        /// Looked up once, when the wrapper is created; the instance keeps that string from then
        /// on.
        /// </summary>
        private string defaultNullText = ProjResourceMgrFact.GetString("@RTD_Filter_All");

        public RtdNullResourcePropertyPairWrapper(RtdResourcePropertyPair resourcePropPair)
        {
            ResourcePropPair = resourcePropPair;
        }

        public RtdResourcePropertyPair ResourcePropPair { get; private set; }

        public string DefaultNullText
        {
            get { return defaultNullText; }
        }

        public bool IsNull
        {
            get { return ResourcePropPair == null; }
        }

        public object Value
        {
            get { return ResourcePropPair; }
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
                value = ResourcePropPair.ToString();
            }

            return value;
        }
    }
}
