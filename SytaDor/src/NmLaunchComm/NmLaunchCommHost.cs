/*
 * Hosts an NmLaunchCommService over a named pipe at the fixed ADDRESS, with no transport security.
 * Start copies LaunchParameters into the service at that moment, so later assignments to the
 * host's property do not reach it. It also forwards the service's LaunchParametersRequested event
 * with the host as sender. Start returns false on any failure instead of throwing, and Stop and
 * Dispose both close the host.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace SytaDor.NmLaunchComm
{
    public class NmLaunchCommHost : IDisposable
    {
        public const string ADDRESS = "net.pipe://localhost/RalroMex/ConnectPlusNetworkManagerConnectionTool";
        private ServiceHost serviceHost;
        /// <summary>
        /// Close waits up to three seconds before throwing TimeoutException.
        /// </summary>
        private TimeSpan alottedCloseTs = new TimeSpan(0, 0, 3);

        public NmLaunchParameters LaunchParameters { get; set; }
        public event EventHandler LaunchParametersRequested;

        public bool Start()
        {
            bool isStarted = false;

            try
            {
                NetNamedPipeBinding b = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
                NmLaunchCommService service = new NmLaunchCommService();
                service.LaunchParameters = this.LaunchParameters;
                service.LaunchParametersRequested += new EventHandler(service_LaunchParametersRequested);
                serviceHost = new ServiceHost(service);
                serviceHost.AddServiceEndpoint(typeof(INmLaunchCommContract), b, ADDRESS);
                serviceHost.Open();
                isStarted = true;
            }
            catch (Exception ex)
            {
                isStarted = false;
            }

            return isStarted;
        }

        private void service_LaunchParametersRequested(object sender, EventArgs e)
        {
            if (LaunchParametersRequested != null)
            {
                LaunchParametersRequested(this, EventArgs.Empty);
            }
        }

        public void Stop()
        {
            CleanUp();
        }

        public void Dispose()
        {
            CleanUp();
        }

        /// <summary>
        /// Closes the host if it is not already closed, then disposes it. Communication and timeout
        /// failures fall back to Abort and are swallowed; any other exception is aborted and then
        /// rethrown.
        /// </summary>
        private void CleanUp()
        {
            if (serviceHost != null)
            {
                try
                {
                    if (serviceHost.State != CommunicationState.Closed)
                        serviceHost.Close(alottedCloseTs);
                    ((IDisposable)serviceHost).Dispose();
                }
                catch (CommunicationException cEx)
                {
                    if (serviceHost != null)
                        serviceHost.Abort();
                }
                catch (TimeoutException tEx)
                {
                    if (serviceHost != null)
                        serviceHost.Abort();
                }
                catch (Exception ex)
                {
                    if (serviceHost != null)
                        serviceHost.Abort();
                    throw;
                }
            }
        }
    }
}
