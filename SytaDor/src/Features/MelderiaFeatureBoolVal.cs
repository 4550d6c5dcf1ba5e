/*
 * Stores an on/off feature as the text True or False in Value and maps it to a quantity of 1 or 0.
 */
namespace SytaDor.Features
{
    /// <summary>
    /// A boolean melderia feature.  This is an on/off type of feature.  When present,
    /// value = 1, when absent value = 0.
    /// </summary>
    public abstract class MelderiaFeatureBoolVal : MelderiaFeatureQuantityVal
    {
        public bool IsEnabled
        {
            get
            {
                bool status = false;
                // TryParse leaves status false when Value is null or not a boolean, so unparsable
                // text reads as disabled.
                bool.TryParse( Value, out status );
                return status;
            }
            set { Value = value.ToString( System.Globalization.CultureInfo.InvariantCulture ); }
        }

        public override int Quantity
        {
            get { return IsEnabled ? 1 : 0; }
            // Any positive quantity enables the feature: 5 is stored as True and reads back as 1,
            // while zero or a negative value disables it.
            set { IsEnabled = value > 0; }
        }

        public override string DisplayVal { get { return ( Quantity ).ToString( System.Globalization.CultureInfo.InvariantCulture ); } }

        public override string MelderiaEncodeVal
        {
            get
            {
                return IsEnabled.ToString( System.Globalization.CultureInfo.InvariantCulture );
            }
        }
    }
}
