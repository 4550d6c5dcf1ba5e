// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System.Linq;
using SytaDor;

namespace ControllerStandIn
{
    /// <summary>
    /// The multi-site table: the sites of the network, by their Tuuid.
    /// </summary>
    public partial class ControllerStandIn
    {
        private MelderiaNetMsg Handle(Session session, CyritraGetSite request)
        {
            CyritraSiteReturn reply = new CyritraSiteReturn();
            lock (State.Sites)
            {
                reply.SiteList.AddRange(State.Sites.OrderBy(s => s.SiteNumber));
            }
            return reply;
        }

        /// <summary>
        /// A site number or id already in the table is refused.
        /// </summary>
        private MelderiaNetMsg Handle(Session session, CyritraNewSite request)
        {
            if (!State.IsPermitted(request.OpCode))
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            lock (State.Sites)
            {
                if (State.Sites.Any(s => s.SiteNumber == request.Site.SiteNumber || s.Id.Equals(request.Site.Id)))
                {
                    return new CyritraNak { NakReasonCode = NAK_REJECTED };
                }
                State.Sites.Add(request.Site);
            }
            return new CyritraAck();
        }

        /// <summary>
        /// Saves every site of the list, or none when one of them is not in the table.
        /// </summary>
        private MelderiaNetMsg Handle(Session session, CyritraSaveSite request)
        {
            if (!State.IsPermitted(request.OpCode))
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            lock (State.Sites)
            {
                if (!request.SiteList.All(saved => State.Sites.Any(s => s.Id.Equals(saved.Id))))
                {
                    return new CyritraNak { NakReasonCode = NAK_REJECTED };
                }
                foreach (MelderiaSite saved in request.SiteList)
                {
                    State.Sites[State.Sites.FindIndex(s => s.Id.Equals(saved.Id))] = saved;
                }
            }
            return new CyritraAck();
        }

        private MelderiaNetMsg Handle(Session session, CyritraDeleteSite request)
        {
            if (!State.IsPermitted(request.OpCode))
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            lock (State.Sites)
            {
                if (State.Sites.RemoveAll(s => s.Id.Equals(request.SiteId)) == 0)
                {
                    return new CyritraNak { NakReasonCode = NAK_REJECTED };
                }
            }
            return new CyritraAck();
        }

        /// <summary>
        /// Removes every site of the list, or none when one of them is not in the table.
        /// </summary>
        private MelderiaNetMsg Handle(Session session, CyritraRemoveMultiSites request)
        {
            if (!State.IsPermitted(request.OpCode))
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            lock (State.Sites)
            {
                if (!request.removeSites.All(id => State.Sites.Any(s => s.Id.Equals(id))))
                {
                    return new CyritraNak { NakReasonCode = NAK_REJECTED };
                }
                State.Sites.RemoveAll(s => request.removeSites.Contains(s.Id));
            }
            return new CyritraAck();
        }
    }
}
