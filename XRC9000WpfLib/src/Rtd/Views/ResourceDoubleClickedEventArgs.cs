using System;
using SytaDor.Util.ComEnum;

namespace XRC9000WpfLib.Rtd.Views
{
    /// <summary>
    /// Defines the arguments information for the View's resource double clicked event.
    /// </summary>
    public class ResourceDoubleClickedEventArgs : EventArgs
    {
        /// <summary>
        /// Copied from the double-clicked resource's view model.
        /// </summary>
        public int RepeaterPeerID { get; set; }

        public int RepeaterSlot { get; set; }

        /// <summary>
        /// Keeps its default enum value when the resource has no session.
        /// </summary>
        public CallRequestTypeEnum SessionType { get; set; }
    }
}
