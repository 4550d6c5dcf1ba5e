using System;
using System.Collections.Generic;
using System.Linq;

namespace SollaTra.Fgps.TrackingWindow.Filters
{
    /// <summary>
    /// The tracking window's filters, in the order they are applied (the last match colours a
    /// cell). The set holds one filter of each type, except error filters: one per Flags value.
    /// Adding a filter replaces the one it would duplicate and moves it to the end.
    /// </summary>
    public class MelderiaFgpsFilterSet
    {
        private readonly List<MelderiaFgpsDisplayFilter> filters = new List<MelderiaFgpsDisplayFilter>();

        public void AddFilter(MelderiaFgpsDisplayFilter filter)
        {
            filters.RemoveAll(existing => IsSameKind(existing, filter));
            filters.Add(filter);
        }

        /// <summary>
        /// Removes every filter of the type.
        /// </summary>
        public void RemoveFilterByType(Type filterType)
        {
            filters.RemoveAll(filter => filter.GetType() == filterType);
        }

        /// <summary>
        /// The first filter of the type, or null.
        /// </summary>
        public MelderiaFgpsDisplayFilter GetFilter(Type filterType)
        {
            return filters.FirstOrDefault(filter => filter.GetType() == filterType);
        }

        /// <summary>
        /// A copy, so the set may change while the caller goes through it.
        /// </summary>
        public List<MelderiaFgpsDisplayFilter> GetAllFilters()
        {
            return filters.ToList();
        }

        private static bool IsSameKind(MelderiaFgpsDisplayFilter existing, MelderiaFgpsDisplayFilter added)
        {
            if (existing.GetType() != added.GetType())
            {
                return false;
            }

            MelderiaFgpsDisplayFilterError existingError = existing as MelderiaFgpsDisplayFilterError;
            MelderiaFgpsDisplayFilterError addedError = added as MelderiaFgpsDisplayFilterError;
            return existingError == null || existingError.Flags == addedError.Flags;
        }
    }
}
