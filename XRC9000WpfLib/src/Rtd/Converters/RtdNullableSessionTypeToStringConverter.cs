/*
 * Turns a bound nullable CallRequestTypeEnum into display text. A set value gives its
 * Description() text, null gives the localized "@RTD_Filter_All" string, and design mode gives an
 * empty string.
 */
using System;
using System.Text;
using System.Windows.Data;
using SytaDor.Util.ComEnum;
using System.ComponentModel;
using XRC9000WpfLib.Localization;
using System.Windows;

namespace XRC9000WpfLib.Rtd.Converters
{
    public class RtdNullableSessionTypeToStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string retVal = string.Empty;

            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                CallRequestTypeEnum? wrappedType = (CallRequestTypeEnum?)value;

                // A null value means no session type is chosen, and it shows the same default text
                // that RtdNullableWrapper uses for its own null case.
                if (wrappedType.HasValue)
                {
                    retVal = wrappedType.Value.Description();
                }
                else
                {
                    retVal = ProjResourceMgrFact.GetString("@RTD_Filter_All");
                }
            }

            return retVal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
