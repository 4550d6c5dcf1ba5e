namespace SytaDor
{
	/// <summary>
	///   response to network ids read
	/// </summary>
	public class CyritraNetworkResp : CyritraSaveNetwork
	{
		/// <summary>
		/// Reuses the fields of the save-network message with its own opcode constant.
		/// </summary>
		public const int OP_CODE = 49;
		public override int OpCode { get { return OP_CODE; } }
	}
}
