// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using SytaDor;
using SytaDor.AlertsAlarms;
using SytaDor.Failover;
using SytaDor.UserRole;

namespace ControllerStandIn
{
    /// <summary>
    /// What the controller holds. It starts from a small default site and keeps what the program
    /// sends, so a saved value comes back on the next read.
    /// </summary>
    public partial class ControllerState
    {
        /// <summary>
        /// Version 1.6 passes every feature gate of the program (the highest, Fast GPS, is
        /// 0x1060000022A).
        /// </summary>
        public const long VERSION = 0x0000010600000300;

        public ControllerState(string user, string password, string token)
        {
            User = user;
            Password = password;
            Token = token;
            UserRole = UserRolesEnum.ADMIN;
            Role = FailoverRole.STAND_ALONE;
            State = FailoverState.Active;
            ControllerFaults = new MelderiaAlarmsAlertsContainer();
            RepeaterAlarms = new List<MelderiaRepeaterAlarm>();
            UploadedFiles = new List<UploadedFile>();
            ServedFiles = new Dictionary<int, byte[]>();
            Config = new Dictionary<string, string>
            {
                { "LOCAL_SITE_ID", "1" },
                { "LOCAL_NET_ID", "100" },
                { "CC_ID", "1" },
                { "VERSION", VERSION.ToString(CultureInfo.InvariantCulture) }
            };
        }

        public string User { get; private set; }
        public string Password { get; private set; }
        public string Token { get; private set; }
        public UserRolesEnum UserRole { get; set; }

        /// <summary>
        /// An XRC mobile controller (XRI) instead of a CP controller.
        /// </summary>
        public bool IsXri { get; set; }

        public FailoverRole Role { get; set; }
        public FailoverState State { get; set; }
        public ulong Reboots { get; set; }
        public MelderiaAlarmsAlertsContainer ControllerFaults { get; set; }
        public List<MelderiaRepeaterAlarm> RepeaterAlarms { get; set; }

        /// <summary>
        /// The site configuration, NAME=value (MelderiaConfig reads it).
        /// </summary>
        public Dictionary<string, string> Config { get; private set; }

        public int SiteId
        {
            get { return int.Parse(Config["LOCAL_SITE_ID"], CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// The files the program uploaded, newest last.
        /// </summary>
        public List<UploadedFile> UploadedFiles { get; private set; }

        /// <summary>
        /// The files the program can download, by file type.
        /// </summary>
        public Dictionary<int, byte[]> ServedFiles { get; private set; }

        public void StoreUpload(int fileType, string fileName, byte[] content)
        {
            lock (UploadedFiles)
            {
                UploadedFiles.RemoveAll(f => f.FileType == fileType && f.FileName == fileName);
                UploadedFiles.Add(new UploadedFile { FileType = fileType, FileName = fileName, Content = content });
            }
        }

        public byte[] ConfigBlob()
        {
            return Encoding.UTF8.GetBytes(string.Concat(Config.Select(kv => kv.Key + "=" + kv.Value + "\n")));
        }
    }

    public class UploadedFile
    {
        public int FileType;
        public string FileName;
        public byte[] Content;
    }
}
