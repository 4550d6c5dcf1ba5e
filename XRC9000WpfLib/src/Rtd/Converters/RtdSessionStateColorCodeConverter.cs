/*
 * Chooses a background brush for a session from four multibinding values: a viability flag, a call
 * request type, a session state and a shutdown reason. White is returned in design mode, when the
 * first value is not a bool, or when the call is not viable. Otherwise the call type is checked
 * first, then the session state, and for ended sessions the shutdown reason.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using SytaDor.Util.ComEnum;


namespace XRC9000WpfLib.Rtd.Converters
{
	public class RtdSessionStateColorCodeConverter : IMultiValueConverter
	{
		public object Convert(object[] values,
                  Type targetType,
                  object parameter,
                  CultureInfo culture)
		{
			Brush retVal = Brushes.White;

			// Design mode returns white before the values array is read or cast.
			if (DesignerProperties.GetIsInDesignMode(new System.Windows.DependencyObject()))
				return retVal;

			// A first value that is not a bool, such as an unset binding, returns white. The other
			// three values are cast without checks, so they must be of the expected enum types.
			if (!(values[0] is bool))
				return retVal;

			bool isCallViable = (bool)values[0];
			CallRequestTypeEnum callType = (CallRequestTypeEnum)values[1];
			SessionStateEnum sessionState = (SessionStateEnum)values[2];
			SessionShutdownEnum sessionShutdownReason = (SessionShutdownEnum)values[3];

			if (!isCallViable)
				return retVal;

			// These call types are orange whatever their session state.
			if (callType == CallRequestTypeEnum.APMCALL_TYPE_AUDIO_CALL
				|| callType == CallRequestTypeEnum.APMCALL_TYPE_DOWNLOAD
				|| callType == CallRequestTypeEnum.APMCALL_TYPE_DTMF_TONE
				|| callType == CallRequestTypeEnum.APMCALL_TYPE_USER_UDP
				|| callType == CallRequestTypeEnum.APMCALL_TYPE_WIPE_RADIO
				|| callType == CallRequestTypeEnum.APMCALL_TYPE_UPLOAD)
				return Brushes.Orange;

			switch(sessionState)
			{
				case SessionStateEnum.SESSION_STATE_ALERT_PENDING_CONNECT:
				case SessionStateEnum.SESSION_STATE_ALERT_PENDING_TERMINATE:
					return Brushes.LightGreen;

				case SessionStateEnum.SESSION_STATE_ALERT_PENDING_ALERT:
					return Brushes.White;

				case SessionStateEnum.SESSION_STATE_ALERT_RESPONSE:
					return Brushes.LightCoral;

				case SessionStateEnum.Pending:
					return Brushes.LightYellow;

				// Normal end, timeout and rejection show white; any other reason shows coral.
				case SessionStateEnum.Ended:
					switch(sessionShutdownReason)
					{
						case SessionShutdownEnum.NormalEnd:
						case SessionShutdownEnum.SESSION_SHUTDOWN_TIMEOUT:
						case SessionShutdownEnum.SESSION_SHUTDOWN_REJECTED:
							return Brushes.White;

						default:
							return Brushes.LightCoral;
					}

				case SessionStateEnum.SESSION_STATE_INITIALIZED:
				case SessionStateEnum.SESSION_STATE_PROCESSING:
					return Brushes.LightYellow;

				case SessionStateEnum.SESSION_STATE_SHUTDOWN_PENDING:
					return Brushes.LightGreen;

				// Any state not listed above falls back to coral.
				default:
					return Brushes.LightCoral;
			}
		}

		/// <summary>
		/// This throws, so the multibinding cannot write values back to its sources.
		/// </summary>
		public object[] ConvertBack(object value,
							 Type[] targetTypes,
							 object parameter,
							 CultureInfo culture)
		{
			 throw new NotSupportedException();
		}
	}
}
