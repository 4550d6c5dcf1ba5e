/*
 * Gives the sort order for resource tiles through the non-generic IComparer, which takes plain
 * objects. Each argument is tested with "as" rather than cast, so nulls and other types sort
 * without throwing. The same peer-then-slot keys apply inside the control-channel group and inside
 * the rest.
 */
using System.Collections;
using XRC9000WpfLib.Rtd.ViewModels;

namespace XRC9000WpfLib.Rtd.Filters
{
    /// <summary>
    /// Sorts the resources: the control channel first, then by peer ID, then by slot. Anything that
    /// is not a resource goes after the resources.
    /// </summary>
    public class RtdResourcesComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            int result = 0;

            RtdResourceViewModel resourceX = x as RtdResourceViewModel;
            RtdResourceViewModel resourceY = y as RtdResourceViewModel;

            if (resourceX != null && resourceY != null)
            {
                if (resourceX.IsControlChannel && !resourceY.IsControlChannel)
                {
                    result = -1;
                }
                else if (!resourceX.IsControlChannel && resourceY.IsControlChannel)
                {
                    result = 1;
                }
                else
                {
                    // When both are control channels or neither is, the peer ID decides: for
                    // example, peer 3 sorts before peer 7 whatever their slots.
                    result = resourceX.RepeaterPeerId.CompareTo(resourceY.RepeaterPeerId);
                    if (result == 0)
                    {
                        // On the same peer the slot breaks the tie, so peer 5 slot 1 sorts before
                        // peer 5 slot 2; equal peer and slot give 0.
                        result = resourceX.RepeaterSlot.CompareTo(resourceY.RepeaterSlot);
                    }
                }
            }
            else if (resourceX != null)
            {
                result = -1;
            }
            else if (resourceY != null)
            {
                result = 1;
            }

            // Stays 0 when neither argument is a resource, nulls included, so such items compare
            // equal to each other.
            return result;
        }
    }
}
