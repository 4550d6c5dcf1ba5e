using System.Globalization;

namespace SytaDor.Features
{
    /// <summary>
    /// A feature of the controller, kept as the text value of its key in the feature properties
    /// (key=value).
    /// </summary>
    public abstract class MelderiaFeature
    {
        public MelderiaFeatureKey Key { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Whether the feature was turned on by the firmware's legacy activation rather than a
        /// licence.
        /// </summary>
        public bool IsLegacyActivated { get; set; }

        public virtual string DisplayVal { get { return Value; } }

        public virtual string MelderiaEncodeVal { get { return Value; } }

        public string ToKvp()
        {
            return Key.MelderiaKeyName() + "=" + MelderiaEncodeVal;
        }
    }

    /// <summary>
    /// A feature that is a count (talk paths, channels).
    /// </summary>
    public abstract class MelderiaFeatureQuantityVal : MelderiaFeature
    {
        public virtual int Quantity
        {
            get
            {
                int quantity;
                int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out quantity);
                return quantity;
            }
            set { Value = value.ToString(CultureInfo.InvariantCulture); }
        }

        public override string DisplayVal { get { return Quantity.ToString(CultureInfo.InvariantCulture); } }

        public override string MelderiaEncodeVal { get { return Quantity.ToString(CultureInfo.InvariantCulture); } }
    }

    /// <summary>
    /// The features as firmware without a feature file reports them.
    /// </summary>
    public class MelderiaLegacyFeatures
    {
        public bool IsNetworkEnabled;
        public int NoTalkPaths;
    }
}
