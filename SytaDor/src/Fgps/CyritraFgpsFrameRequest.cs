using System.Linq;

namespace SytaDor.Fgps
{
    /// <summary>
    /// Encapsulated here is the request for a particular repeater, slot, frame.
    /// This request can be sent from the client end to the controller, 
    /// or it can be the request appended along with the response to the request.
    /// In the latter case, any non-0 pagecount, contextid, or error text would
    /// entail the particular response for this request is the coorelating response.
    /// Pagecount, contextid, and errors would not be encapsulated in this class since
    /// it is used both as a request and a response.
    /// </summary>
    public class CyritraFgpsFrameRequest: MelderiaNetMsg
    {
        /// <summary>
        /// Returns the shared OP_CODE constant so that instance and type agree on the message id
        /// used for dispatch.
        /// </summary>
        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }

        public int Repeater { get; set; }
        public int Slot { get; set; }
        public int Frame { get; set; }

        public const int OP_CODE = 0x403;

        /// <summary>
        /// Serialisation of Repeater, Slot and Frame is done by the visitor and not by this class.
        /// </summary>
        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {

            visitor.Visit(this);
        }
    }
}
