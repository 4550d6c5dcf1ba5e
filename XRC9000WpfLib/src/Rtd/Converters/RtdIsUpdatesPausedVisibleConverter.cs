using System;
using System.Windows.Data;
using System.ComponentModel;
using System.Windows;

namespace XRC9000WpfLib.Rtd.Converters
{
    public class RtdIsUpdatesPausedVisibleConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool visOn = false;

            // WARNING we can't pass this on to our resource manager the way we normally do, because this binding table doesn't seem to
            // be able to resolve the type for a static method call like GetString

            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                // Anything that is not a bool, including null, counts as not paused.
                if (value is bool)
                    visOn = (bool)value;
            }

            // Hidden, not Collapsed, keeps the indicator's space in the layout so the panel does
            // not shift when pausing toggles.
            return visOn ? Visibility.Visible : Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
