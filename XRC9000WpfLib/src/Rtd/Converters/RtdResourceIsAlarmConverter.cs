/*
 * Turns a repeater's status and alarm flags into a Visibility for a multi-binding that supplies
 * them in the order read below. The result is Visible unless the repeater is Idle with no
 * interference, BSI decode or control-channel-down alarm, and it is always Hidden in the designer.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using SytaDor.rtd;

namespace XRC9000WpfLib.Rtd.Converters
{
    /// <summary>
    /// Converter used for changing the visibility of the comparison
    /// typically used in alarms.
    /// </summary>
    public class RtdResourceIsAlarmConverter : IMultiValueConverter
    {
        #region IValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter,
                              CultureInfo culture)
        {
            var result = false;

            if (DesignerProperties.GetIsInDesignMode(new DependencyObject())) return Visibility.Hidden;

            var status = (RepeaterStatus)values[0];
            var notSyncedAlarm = (bool)values[1];
            var interferenceDetectedAlarm = (bool)values[2];
            var bsiDecodeAlarm = (bool)values[3];
            var ccIsDownAlarm = (bool)values[4];

            // Idle with all three alarms false makes the inner test true, so the result is Hidden;
            // Idle with interference detected gives Visible.
            result = !((status == RepeaterStatus.Idle) && !interferenceDetectedAlarm
                       && !bsiDecodeAlarm && !ccIsDownAlarm);

            return (result ? Visibility.Visible : Visibility.Hidden);            
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
                                    CultureInfo culture)
        {
            // One-way only: nothing is converted back.
            return null;
        }

        #endregion
    }

}
