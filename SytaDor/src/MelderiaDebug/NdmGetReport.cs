using System.IO;
using Trident;
using SytaDor.Util;

namespace SytaDor.MelderiaDebug
{
    /// <summary>
    /// A message to cause a debug report to be output by the controller.
    /// </summary>
    public class NdmGetReport : MelderiaDebugMessage
    {
        /// <summary>
        /// Carries no body of its own; Encode writes only what the base message writes.
        /// </summary>
        public NdmGetReport()
        {
        }

        public const int OP_CODE = 0x00003;
        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }

        public override void Encode(Stream s)
        {
            base.Encode(s);
        }
    }
}
