// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System.Linq;
using SytaDor;
using SytaDor.Xri;

namespace ControllerStandIn
{
    /// <summary>
    /// The XRI: its configuration blob (the program's XriConfiguration XML), kept as the program
    /// saves it and returned on CyritraGetConfig when the stand-in is an XRI; its voice prompts
    /// (an upload of file type 0x8004 replaces one, a delete resets it); and the status of the
    /// XRC sites and XRT gateways of its multisite list. The stand-in links to none of those
    /// sites, so each is reported not connected. Changes need a role that may change the XRI
    /// (ControllerState.MayChangeXri); others are refused as without privilege.
    /// </summary>
    public partial class ControllerStandIn
    {
        private MelderiaNetMsg Handle(Session session, CyritraXriSaveConfig request)
        {
            if (!State.MayChangeXri)
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            State.XriConfig = request.config;
            return new CyritraAck();
        }

        private MelderiaNetMsg Handle(Session session, CyritraXriVoicePromptListReq request)
        {
            return new CyritraXriVoicePromptListResp { VoicePromptList = State.CustomVoicePrompts() };
        }

        private MelderiaNetMsg Handle(Session session, CyritraXriFileTypePromptDelete request)
        {
            if (!State.MayChangeXri)
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            State.ResetVoicePrompt(request.VoicePromptFileName);
            return new CyritraAck();
        }

        private MelderiaNetMsg Handle(Session session, CyritraXriSiteStatusReq request)
        {
            return new CyritraXriSiteStatusResp
            {
                SiteStatusList = State.XriSites("XRC").Select(site => new CyritraXriSiteStatusResp.SiteStatusInfo
                {
                    SiteNo = (int)site.Element("SiteId"),
                    Alias = (string)site.Element("Alias"),
                    Host = (string)site.Element("Host"),
                    Connected = false
                }).ToList()
            };
        }

        private MelderiaNetMsg Handle(Session session, CyritraXriGatewayStatusReq request)
        {
            return new CyritraXriGatewayStatusResp
            {
                GatewayStatusList = State.XriSites("XRT").Select(site => new CyritraXriGatewayStatusResp.GatewayStatusInfo
                {
                    Alias = (string)site.Element("Alias"),
                    Host = (string)site.Element("Host"),
                    Port = (int)site.Element("Port"),
                    Connected = false
                }).ToList()
            };
        }
    }
}
