using SytaDor.Util.ComEnum;

namespace SytaDor.Util
{
    /// <summary>
    /// Which kind of controller the program is working with; Main sets it when a site is
    /// selected.
    /// </summary>
    public class AppIdentifier
    {
        public static class AppTypes
        {
            public const DeviceTypeEnum XRC_CLIENT = DeviceTypeEnum.XRC;
        }

        private static readonly AppIdentifier instance = new AppIdentifier();

        public static AppIdentifier Instance
        {
            get { return instance; }
        }

        public DeviceTypeEnum AppType { get; set; }
    }
}
