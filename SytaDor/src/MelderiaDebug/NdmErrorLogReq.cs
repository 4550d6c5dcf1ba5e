/*
 * Debug request message identified only by op code 4.
 */
using Trident;

namespace SytaDor.MelderiaDebug
{
	public class NdmErrorLogReq : MelderiaDebugMessage
	{
		public const int OP_CODE = 4;	// NdmErrorLog_req

		public override int OpCode
		{
			get { return OP_CODE; }
		}
	}

}
