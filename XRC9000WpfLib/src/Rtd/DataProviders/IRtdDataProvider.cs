using System;
using SytaDor;
using SytaDor.rtd;

namespace XRC9000WpfLib.Rtd.DataProviders
{
    #region IRTD Data Provider EVENTS
    
    #region RtdMsgAvail Event Args
    public class RtdMsgAvailEventArgs : EventArgs
    {
        public MelderiaRtdMsg Message { get; set; }
        public RtdMsgAvailEventArgs(MelderiaRtdMsg message)
        {
            Message = message;
        }
    }
    
    #endregion RtdMsgAvail Event Args
    
    #region Null Data Source Found Event Args

    /// <summary>
    /// ProblemDescription is optional; the provider sets only FailureType.
    /// </summary>
    public class RtdDataProviderFailedEventArgs : EventArgs
    {
        public enum FailureTypeEnum
        {
            NO_DATA_SOURCE_FOUND,
            CONNECTION_LOSS,
        }
        public FailureTypeEnum FailureType { get; set; }
        public string ProblemDescription { get; set; }
        public RtdDataProviderFailedEventArgs(FailureTypeEnum failType)
        {
            FailureType = failType;
        }
    }
    #endregion Null Data Source Found Event Args

    #region Delegates
    /// <summary>
    /// This Delegate is used whenever an RTD message is received
    /// </summary>
    public delegate void RtdMsgAvailHandler(object sender, MelderiaRtdMsg msg);
    public delegate void RtdDataProviderFailedEventHandler(object sender, RtdDataProviderFailedEventArgs args);
    #endregion Delegates
    
    #endregion IRtd Data Source EVENTS
    
    /// <summary>
    /// Source of real-time status messages. Events may be raised on non-UI threads.
    /// </summary>
    public interface IRtdDataProvider
    {
        bool IsRunning { get; }
        /// <summary>
        /// The slot can only be read, while the peer id can also be set.
        /// Settable so a caller can supply the control channel peer id; the network provider also
        /// overwrites it during Start.
        /// </summary>
        int CCRepeaterPeerId { get; set; }
        int CCRepeaterSlot { get; }
        
        void Start();
        void Stop();

        /// <summary>
        /// Raised when the provider stops working, so the view can report it.
        /// </summary>
        event RtdDataProviderFailedEventHandler DataProviderFailed;
        /// <summary>
        /// Raised for each live message the provider receives.
        /// </summary>
        event RtdMsgAvailHandler RtdMsgAvail;
    }
}
