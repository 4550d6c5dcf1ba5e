using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace SytaDor.NmLaunchComm
{
    /// <summary>
    /// What the program was started with, for the connection tool to read.
    /// </summary>
    [DataContract]
    public class NmLaunchParameters
    {
    }

    /// <summary>
    /// Answers the connection tool with the launch parameters the host holds.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class NmLaunchCommService : INmLaunchCommContract
    {
        public NmLaunchParameters LaunchParameters { get; set; }

        public event EventHandler LaunchParametersRequested;

        public NmLaunchParameters RequestLaunchParameters()
        {
            if (LaunchParametersRequested != null)
            {
                LaunchParametersRequested(this, EventArgs.Empty);
            }
            return LaunchParameters;
        }
    }
}
