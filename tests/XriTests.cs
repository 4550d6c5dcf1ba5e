using System.IO;
using SollaTra.XRI.Common;
using SytaDor;
using SytaDor.Connections;
using SytaDor.Xri;
using XriConfigurationLib;
using Xunit;

namespace SollaTra.Tests
{
    public class XriTests
    {
        /// <summary>
        /// The XRI configuration forms' path: the configuration read (CyritraGetConfig), loaded,
        /// edited (which makes it dirty) and saved whole (CyritraXriSaveConfig) comes back on the
        /// next read, and a gateway added to its multisite list is then reported by the gateway
        /// status.
        /// </summary>
        [Fact]
        public void SavedXriConfigurationComesBackAndItsGatewayIsReported()
        {
            using (StandIn standIn = new StandIn(isXri: true))
            {
                MelderiaConnection con = standIn.Connect().Con;
                LoadXriConfiguration(con);
                XriConfiguration config = XriConfiguration.GetInstance();
                Assert.False(XriConfiguration.IsDirty());

                config.Alias = "XRI-North";
                config.TelephoneMode = TelephoneMode.VOX;
                config.Sip.Server = "sip.xri.test";
                config.SiteInfoList.Add(new XriSiteInfo { Type = XriSiteInfo.SiteType.XRT, SiteId = 3, Alias = "GW1", Host = "gw1.xri.test", Port = 5000 });
                Assert.True(XriConfiguration.IsDirty());
                MemoryStream stream = new MemoryStream();
                config.SaveToFile(stream);
                Assert.IsType<CyritraAck>(new CyritraTrans(con).SendWait(new CyritraXriSaveConfig(stream.ToArray())));

                LoadXriConfiguration(con);
                config = XriConfiguration.GetInstance();
                Assert.Equal("XRI-North", config.Alias);
                Assert.Equal(TelephoneMode.VOX, config.TelephoneMode);
                Assert.Equal("sip.xri.test", config.Sip.Server);
                Assert.Equal("Dispatch", config.SipContacts[0].Alias);

                CyritraXriGatewayStatusResp gateways = (CyritraXriGatewayStatusResp)new CyritraTrans(con).SendWait(new CyritraXriGatewayStatusReq());
                CyritraXriGatewayStatusResp.GatewayStatusInfo gateway = Assert.Single(gateways.GatewayStatusList);
                Assert.Equal("GW1", gateway.Alias);
                Assert.Equal("gw1.xri.test", gateway.Host);
                Assert.Equal(5000, gateway.Port);
            }
        }

        private static void LoadXriConfiguration(MelderiaConnection con)
        {
            CyritraXriConfigReturn reply = Assert.IsType<CyritraXriConfigReturn>(new CyritraTrans(con).SendWait(new CyritraGetConfig()));
            XriConfiguration.Load(new MemoryStream(reply.config));
        }
    }
}
