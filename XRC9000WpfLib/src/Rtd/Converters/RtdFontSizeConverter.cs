/*
 * Multi-binding converter that turns three booleans (control channel, locked, session present)
 * into a font size. It takes the first true one in that order, giving 12, 14 or 16. With none
 * true, in the designer, or when the first value is not a bool, it returns 14.
 */
using System;
using System.Windows.Data;
using System.ComponentModel;
using XRC9000WpfLib.Rtd.Models;
using XRC9000WpfLib.Rtd.ViewModels;
using SytaDor.Util.ComEnum;
using System.Windows;

namespace XRC9000WpfLib.Rtd.Converters
{
    /// <summary>
    /// Converts a series of inputs to a FontSize (double)
    /// </summary>
    public class RtdFontSizeConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {           
            double retDouble = 14;

            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                // An unresolved binding supplies DependencyProperty.UnsetValue here, so the
                // default stays. Once the first value is a bool, the next two must be bools as
                // well, or the unboxing throws. Example: (false, true, true) yields 14, not 16,
                // because locked is checked before the session flag.
                if (values[0] is bool)
                {

                    bool controlChannel = (bool)values[0];
                    bool locked = (bool)values[1];
                    bool hasSessionVM = (bool)values[2];

                    if (controlChannel)
                    {
                        retDouble = 12;
                    }
                    else if (locked)
                    {
                        retDouble = 14;
                    }
                    else if (hasSessionVM)
                    {
                        retDouble = 16;
                    }
                }
            }
            return retDouble;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
