using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;
using Trident;

namespace SytaDor
{
	/// <summary>
	/// The network message that represents the wire protocol for client/server comm
	/// 
	/// </summary> 
	public interface IMelderiaNetMsgBuilder
	{
		// Read messages
		bool Read( byte[] buf ) ;
		/// <summary>
		/// Reads len bytes starting at start; the bool return reports the result of the read.
		/// </summary>
		bool Read( byte[] buf, int start, int len );

		// Get Next message;
		MelderiaNetMsg Next();

		// Get all messages
		global::System.Collections.Generic.IEnumerable<MelderiaNetMsg> All();
		// Get size of build msg
		int Size();
    }

}
