using SytaDor.Failover;

namespace SytaDor
{
    /// <summary>
    /// What the controller tells of itself: its software version, its failover role and state, its
    /// hardware and how often it rebooted.
    /// </summary>
    public class CyritraMelderiaInfoResp : MelderiaNetMsg
    {
        public const int OP_CODE = 0x3D;

        public enum HwPlatformType
        {
            DA_682,
            DA_685
        }

        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// The version packed as CommonConfig packs it (major in bits 40-47, minor in 32-39).
        /// </summary>
        public long GetMelderiaVersionLong;
        public string GetMelderiaVersion = "";
        /// <summary>
        /// The release type of the version (see Main's version-type letters).
        /// </summary>
        public int MelderiaVersionTypeNum;
        public FailoverRole Role;
        public FailoverState State;
        public HwPlatformType HwPlatform;
        public ulong MelderiaReboots;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
