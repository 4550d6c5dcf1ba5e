/*
 * Multi-binding converter that picks a row background from five values: control channel flag,
 * locked flag, session view model, session state and alarm flag. Only control channel rows get a
 * colour. An active session (view model present and state not Ended) gives LightCoral with an
 * alarm or LightGreen without; otherwise a locked row is LightGray. Everything else stays White,
 * including design mode and a first value that is not a bool.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Data;
using System.ComponentModel;
using XRC9000WpfLib.Rtd.ViewModels;
using SytaDor.Util.ComEnum;

namespace XRC9000WpfLib.Rtd.Converters
{
    public class RtdResourceBackgroundColorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Brush retBrush = Brushes.White;

            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {             
                if (values[0] is bool)
                {
                    bool controlChannel = (bool)values[0];
                    bool locked = (bool)values[1];

                    // values[2] must be null or an RtdSessionViewModel, and values[4] must be a
                    // bool, or the casts throw. Only values[3] may be
                    // DependencyProperty.UnsetValue, which leaves the state at IDLE.
                    RtdSessionViewModel sessionVM = (RtdSessionViewModel)values[2];
                    SessionStateEnum sessionState = SessionStateEnum.IDLE;
                    if (values[3] != DependencyProperty.UnsetValue)
                    {
                        sessionState = (SessionStateEnum)values[3];
                    }

                    bool hasAlarm = (bool)values[4];

                    if (controlChannel)
                    {
                        if ((sessionVM != null) && (sessionState != SessionStateEnum.Ended))
                        {
                            if (hasAlarm)
                            {
                                retBrush = Brushes.LightCoral;
                            }
                            else
                            {
                                retBrush = Brushes.LightGreen;
                            }
                        }
                        else
                        {
                            // Example: a control channel row with a session view model whose state
                            // is Ended and which is locked shows LightGray; the same row unlocked
                            // stays White.
                            if (locked)
                            {
                                retBrush = Brushes.LightGray;
                            }
                        }
                    }

                }
            }
            return retBrush;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
} 
