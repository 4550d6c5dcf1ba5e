using SytaDor.rtd;

namespace XRC9000WpfLib.Rtd.DataProviders
{
	public delegate void RtdMsgAvailHandler(object sender, MelderiaRtdMsg msg);
	public delegate void RtdDataProviderFailedEventHandler(object sender, RtdDataProviderFailedEventArgs args);

	public interface IRtdDataProvider
	{
		/// <summary>
		/// Raised for each live message the provider receives.
		/// </summary>
		event RtdMsgAvailHandler RtdMsgAvail;
		/// <summary>
		/// Raised when the provider stops working, so the view can report it.
		/// </summary>
		event RtdDataProviderFailedEventHandler DataProviderFailed;

		/// <summary>
		/// The slot can only be read, while the peer id can also be set.
		/// </summary>
		int CCRepeaterPeerId { get; set; }
		int CCRepeaterSlot { get; }

		void Start();
		void Stop();
		bool IsRunning { get; }
	}
}
