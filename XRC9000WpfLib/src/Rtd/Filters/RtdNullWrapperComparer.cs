using System.Collections;

namespace XRC9000WpfLib.Rtd.Filters
{
    /// <summary>
    /// Sorts filter options: the null option ("All") first, then by the wrapped value.
    /// </summary>
    public class RtdNullWrapperComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            int result = 0;

            IRtdNullWrapper wrapperX = x as IRtdNullWrapper;
            IRtdNullWrapper wrapperY = y as IRtdNullWrapper;
            bool isNullX = wrapperX == null || wrapperX.IsNull;
            bool isNullY = wrapperY == null || wrapperY.IsNull;

            if (isNullX && !isNullY)
            {
                result = -1;
            }
            else if (!isNullX && isNullY)
            {
                result = 1;
            }
            else if (!isNullX && !isNullY)
            {
                // The wrapped values (ids, call types, resource pairs) are IComparable.
                result = Comparer.Default.Compare(wrapperX.Value, wrapperY.Value);
            }

            return result;
        }
    }
}
