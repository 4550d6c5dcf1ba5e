/*
 * Turns a repeater's status, five alarm flags and a session view model into a Visibility for a
 * multi-binding. Bindings must supply values in this order: status, hold-off, loopback, inhibit,
 * simulcast-failed, BSI-decode-failed, session. The session is shown only when the repeater is
 * Idle with none of the first four alarms set, and the session either has a repeater allocated or
 * is a control channel while BSI decode has failed. Every other case gives Hidden, and ConvertBack
 * returns null, so the binding works one way only.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using SytaDor.rtd;
using SytaDor.Util.ComEnum;
using XRC9000WpfLib.Rtd.ViewModels;

namespace XRC9000WpfLib.Rtd.Converters
{
    public class RtdIsSessionVisibleInResourceViewConverter : IMultiValueConverter
    {
        #region IValueConverter Members
        /// <summary>
        /// Use the values to determine if the session viewModel
        /// needs to be visible or not
        /// </summary>
        /// <param name="values"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter,
                              CultureInfo culture)
        {
            var result = false;

            // Checked before any cast, so the designer needs no bound values and always sees
            // Hidden.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject())) return Visibility.Hidden;

            // Each slot must hold exactly the type cast here, because a direct cast throws on any
            // other type.
            var status = (RepeaterStatus)values[0];
            var holdoffAlarm = (bool)values[1];
            var loopbackAlarm = (bool)values[2];
            var inhibitAlarm = (bool)values[3];
            var simulcastFailedAlarm = (bool)values[4];
            var bsiDecodeFailedAlarm = (bool)values[5];

            var session = (RtdSessionViewModel)values[6];

            // A null session leaves result false, so the session is Hidden.
            if (session != null)
            {
                if ((status == RepeaterStatus.Idle)
                    && (!holdoffAlarm && !loopbackAlarm && !inhibitAlarm && !simulcastFailedAlarm))
                {
                    // BSI decode failure counts here rather than in the idle gate above. For
                    // example, Idle with no other alarms, a control-channel session that is not
                    // allocated, and BSI failed gives Visible.
                    if ((session.SessionState == SessionStateEnum.RepeaterAllocated) ||
                        (bsiDecodeFailedAlarm && session.IsControlChannel))
                    {
                        result = true;
                    }
                    else 
                    {
                        result = false;
                    }
                }
            }
            

            // False maps to Hidden rather than Collapsed, so the element keeps its layout space.
            return (result ? Visibility.Visible : Visibility.Hidden);
        }
        /// <summary>
        /// Not used
        /// </summary> 
        /// <param name="value"></param>
        /// <param name="targetTypes"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
                                    CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
