using System.IO;
using SytaDor;
using SytaDor.Connections;
using Xunit;

namespace SollaTra.Tests
{
    public class ConfigurationTests
    {
        /// <summary>
        /// Settings > Configuration and Backup: the site configuration read, edited and saved
        /// (CyritraSaveConfig) comes back from the site with the edit and with the parameters
        /// left alone.
        /// </summary>
        [Fact]
        public void EditedConfigurationSavedComesBackFromTheSite()
        {
            using (StandIn standIn = new StandIn())
            {
                MelderiaNetConnection conn = standIn.Connect();
                CyritraConfigReturn read = (CyritraConfigReturn)new CyritraTrans(conn.Con).SendWait(new CyritraGetConfig());
                MelderiaConfig config = new MelderiaConfig(new MemoryStream(read.config));
                config["LOCAL_NET_ID"] = "200";
                MemoryStream saved = new MemoryStream();
                config.Save(saved);

                MelderiaNetMsg reply = new CyritraTrans(conn.Con).SendWait(new CyritraSaveConfig { config = saved.ToArray() });

                Assert.IsType<CyritraAck>(reply);
                Assert.True(conn.UpdateConfiguration());
                Assert.Equal(200, conn.LastKnownConfiguration.LOCAL_NET_ID);
                Assert.Equal(1, conn.LastKnownConfiguration.LOCAL_SITE_ID);
                Assert.Equal((ulong)ControllerStandIn.ControllerState.VERSION, conn.LastKnownConfiguration.Version);
            }
        }
    }
}
