/*
 * Holds a repeater peer ID and slot as a value-like key, where equality, hashing and ordering all
 * use both numbers and compare the peer ID first. ToString formats the pair through a localized
 * mask, with the peer ID as argument {0} and the slot as {1}.
 */
using System;
using System.Text;
using XRC9000WpfLib.Localization;

namespace XRC9000WpfLib.Rtd.Filters
{
    /// <summary>
    /// Defines a pair of resource peer ID and RPT slot
    /// </summary>
    public class RtdResourcePropertyPair : IComparable
    {
        public int RepeaterPeerId { get; set; }

        public int RepeaterSlot { get; set; }

        public RtdResourcePropertyPair()
        {
        }

        public RtdResourcePropertyPair(int repeaterPeerId, int repeaterSlot)
        {
            RepeaterPeerId = repeaterPeerId;
            RepeaterSlot = repeaterSlot;
        }

        public override bool Equals(object obj)
        {
            bool result = false;

            RtdResourcePropertyPair pair = obj as RtdResourcePropertyPair;

            if (pair != null)
            {
                result = RepeaterPeerId.Equals(pair.RepeaterPeerId) && RepeaterSlot.Equals(pair.RepeaterSlot);
            }

            return result;
        }

        public override int GetHashCode()
        {
            int hash = 13;

            // For example, peer 5 and slot 2 give (13*397+5)*397+2 = 2050904, while peer 2 and
            // slot 5 give 2049716. The multiply keeps swapped pairs from hashing alike.
            hash = (hash * 397) + RepeaterPeerId.GetHashCode();
            hash = (hash * 397) + RepeaterSlot.GetHashCode();

            return hash;
        }

        public override string ToString()
        {
            // show the resource number as a mask
            return string.Format(ProjResourceMgrFact.GetString("@ResourcePeerSlotMask"), RepeaterPeerId, RepeaterSlot);
        }

        public int CompareTo(object obj)
        {
            int result = 0;

            RtdResourcePropertyPair otherResourcePropertyPair = obj as RtdResourcePropertyPair;

            if (otherResourcePropertyPair != null)
            {
                // try to sort by peer
                result = RepeaterPeerId.CompareTo(otherResourcePropertyPair.RepeaterPeerId);

                // The slot only breaks ties, so a pair with peer 3 and slot 9 sorts before a pair
                // with peer 4 and slot 1.
                if (result == 0)
                    result = RepeaterSlot.CompareTo(otherResourcePropertyPair.RepeaterSlot);
            }
            else
            {
                // one of the pair is not a resource ID pair
                result = -1;
            }

            // A null argument, or one that is not a pair, returns -1, so this instance sorts ahead
            // of it.
            return result;
        }
    }
}
