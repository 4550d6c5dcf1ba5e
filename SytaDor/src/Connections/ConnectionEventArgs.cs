/*
 * Event argument types for connection events; only the status-change type carries data, and the
 * rest are empty markers.
 */
using System;

namespace SytaDor.Connections
{
    public class NetConStatusChangedEventArgs : EventArgs
    {
        public NetConStatusChangedEventArgs(MelderiaNetConnection.NncStatus status)
        {
            Status = status;
        }

        /// <summary>
        /// Set once by the constructor; the private setter keeps handlers from changing the status.
        /// </summary>
        public MelderiaNetConnection.NncStatus Status { get; private set; }
    }

    public class DialEventArgs : EventArgs
    {
    }

    public class MelderiaAuthRequestEventArgs : EventArgs
    {
    }

    public class MelderiaConnectionEventArgs : EventArgs
    {
    }

    public class MelderiaOnBeforeTokenEventArgs : EventArgs
    {
    }

    public class MelderiaRebootStatusRequestEventArg : EventArgs
    {
    }

    public class MelderiaOnDebugEventArgs : EventArgs
    {
    }
}
