// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System;
using System.Globalization;
using System.Linq;
using SytaDor;
using SytaDor.Failover;
using SytaDor.Features;
using SytaDor.SiteStatus;
using SytaDor.Util;

namespace ControllerStandIn
{
    /// <summary>
    /// Site control: reboot, configuration reset, switch of the active controller, failover
    /// configuration, LAN settings, clock, site status list and features. A change is made only
    /// when the role file grants it to the user's role.
    /// </summary>
    public partial class ControllerStandIn
    {
        private static CyritraNak NoPrivilege()
        {
            return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
        }

        /// <summary>
        /// Acknowledges, counts the reboot and drops the connection, as the controller does when
        /// it restarts.
        /// </summary>
        private MelderiaNetMsg Handle(Session session, CyritraReboot request)
        {
            if (!State.IsPermitted(request.OpCode))
            {
                return NoPrivilege();
            }
            State.Reboots++;
            session.Send(new CyritraAck { MessageId = (Tuuid)request.MessageId.Clone() });
            session.Drop();
            return null;
        }

        private MelderiaNetMsg Handle(Session session, CyritraResetConfiguration request)
        {
            if (!State.IsPermitted(request.OpCode))
            {
                return NoPrivilege();
            }
            if ((request.ResetFlags & CommonConfig.RESET_CONFIGURATION) != 0)
            {
                State.ResetConfiguration();
            }
            return new CyritraAck();
        }

        /// <summary>
        /// The active controller of a redundant pair hands over to its partner, and the standby
        /// one takes over; a stand-alone controller has no partner to switch to.
        /// </summary>
        private MelderiaNetMsg Handle(Session session, CyritraSwitchControllerRequest request)
        {
            if (!State.IsPermitted(request.OpCode))
            {
                return NoPrivilege();
            }
            if (State.Role == FailoverRole.STAND_ALONE)
            {
                return new CyritraNak { NakReasonCode = NAK_NOT_SUPPORTED };
            }
            State.State = State.State == FailoverState.Active ? FailoverState.Inactive : FailoverState.Active;
            return new CyritraAck();
        }

        private MelderiaNetMsg Handle(Session session, CyritraFailoverConfigReq request)
        {
            CyritraFailoverConfigResp kept = State.FailoverConfig;
            return new CyritraFailoverConfigResp
            {
                activeIp = kept.activeIp,
                inactiveIp = kept.inactiveIp,
                subnetMask = kept.subnetMask,
                gateWay = kept.gateWay,
                dns1 = kept.dns1,
                dns2 = kept.dns2,
                primaryFailoverNetIp = kept.primaryFailoverNetIp,
                secondaryFailoverNetIp = kept.secondaryFailoverNetIp,
                foRole = State.Role,
                foState = State.State
            };
        }

        /// <summary>
        /// Keeps the addresses and the role; the state is the controller's own.
        /// </summary>
        private MelderiaNetMsg Handle(Session session, CyritraFailoverConfigSet request)
        {
            if (!State.IsPermitted(request.OpCode))
            {
                return NoPrivilege();
            }
            State.FailoverConfig = request;
            State.Role = request.foRole;
            return new CyritraAck();
        }

        private MelderiaNetMsg Handle(Session session, CyritraNetworkReq request)
        {
            return new CyritraNetworkResp
            {
                NetworkId = State.NetworkId,
                SiteId = State.SiteId,
                IpAddress = State.IpAddress,
                SubnetMask = State.SubnetMask,
                Gateway = State.Gateway
            };
        }

        /// <summary>
        /// The network and site ids are those of the site configuration.
        /// </summary>
        private MelderiaNetMsg Handle(Session session, CyritraSaveNetwork request)
        {
            if (!State.IsPermitted(request.OpCode))
            {
                return NoPrivilege();
            }
            State.Config["LOCAL_NET_ID"] = request.NetworkId.ToString(CultureInfo.InvariantCulture);
            State.Config["LOCAL_SITE_ID"] = request.SiteId.ToString(CultureInfo.InvariantCulture);
            State.IpAddress = request.IpAddress;
            State.SubnetMask = request.SubnetMask;
            State.Gateway = request.Gateway;
            return new CyritraAck();
        }

        private MelderiaNetMsg Handle(Session session, CyritraTimeGet request)
        {
            return new CyritraTimeReturn { Time = DateTimeHelper.DateTimeToJavaTime(State.Now) };
        }

        private MelderiaNetMsg Handle(Session session, CyritraTimeSet request)
        {
            if (!State.IsPermitted(request.OpCode))
            {
                return NoPrivilege();
            }
            State.ClockOffset = DateTimeHelper.JavaTimeToDateTime(request.Time).ToUniversalTime() - DateTime.UtcNow;
            return new CyritraAck();
        }

        /// <summary>
        /// The sites of the multi-site table, by number. The stand-in reaches no other controller:
        /// only this site is online.
        /// </summary>
        private MelderiaNetMsg Handle(Session session, CyritraSiteStatusListReq request)
        {
            CyritraSiteStatusListResp resp = new CyritraSiteStatusListResp();
            lock (State.Sites)
            {
                foreach (MelderiaSite site in State.Sites.OrderBy(s => s.SiteNumber))
                {
                    bool isThisSite = site.SiteNumber == State.SiteId;
                    resp.ssiList.Add(new SiteStatusInfo { SiteId = site.SiteNumber, IpAddress = isThisSite ? State.IpAddress : site.IpAddress, IsOnline = isThisSite });
                }
            }
            resp.cnt = resp.ssiList.Count;
            return resp;
        }

        private MelderiaNetMsg Handle(Session session, CyritraFeaturesReq request)
        {
            CyritraFeaturesRespEx resp = new CyritraFeaturesRespEx();
            resp.CurrentProperties.PropertiesDict = new MelderiaFeatureFactory().GetFeaturesFromMelderiaPropStr(State.Features);
            return resp;
        }
    }
}
