using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace XRC9000WpfLib.Util.ObservableCollectionHelpers
{
    /// <summary>
    /// This Observable Collection Helper class is used to sort
    /// collection based on the passed in key.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SortableObservableCollection<T> : ObservableCollection<T>
    {
        #region Public Methods

        /// <summary>
        /// Sorts the collection based on the passed in key selected.
        /// </summary>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="keySelector"></param>
        /// <param name="sortDirection"></param>
        public void Sort<TKey>(Func<T, TKey> keySelector, ListSortDirection sortDirection)
        {
            // Moving items one at a time, instead of clearing and refilling, raises Move
            // notifications, so bound views keep their items.
            List<T> sortedList = null;
            if (sortDirection == ListSortDirection.Ascending)
            {
                sortedList = Items.OrderBy(keySelector).ToList();
            }
            else
            {
                sortedList = Items.OrderByDescending(keySelector).ToList();
            }
            if (sortedList != null)
            {
                foreach (var sortedElement in sortedList)
                {
                    // Placing each item at its sorted index in order leaves earlier positions
                    // final. The IndexOf lookups make this quadratic. With duplicate references,
                    // IndexOf finds only the first one.
                    this.Move(IndexOf(sortedElement), sortedList.IndexOf(sortedElement));
                }
            }
        }

        /// <summary>
        /// Overlaoded function to have two levels of nested sorting.
        /// </summary>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="keySelector1"></param>
        /// <param name="keySelector2"></param>
        /// <param name="sortDirection"></param>
        public void Sort<TKey>(Func<T, TKey> keySelector1, Func<T, TKey> keySelector2, ListSortDirection sortDirection)
        {
            List<T> sortedList = null;
            if (sortDirection == ListSortDirection.Ascending)
            {
                sortedList = Items.OrderBy(keySelector1).ThenBy(keySelector2).ToList();
            }
            else
            {
                // Only the first key is descending; the second key stays ascending. For example,
                // keys (2,a),(1,b),(2,c) sort as (2,a),(2,c),(1,b).
                sortedList = Items.OrderByDescending(keySelector1).ThenBy(keySelector2).ToList();
            }
            if (sortedList != null)
            {
                foreach (var sortedElement in sortedList)
                {
                    this.Move(IndexOf(sortedElement), sortedList.IndexOf(sortedElement));
                }
            }
        }

        /// <summary>
        /// Overlaoded function to have three levels of nested sorting.
        /// </summary>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="keySelector1"></param>
        /// <param name="keySelector2"></param>
        /// <param name="keySelector3"></param>
        /// <param name="sortDirection"></param>
        public void Sort<TKey>(Func<T, TKey> keySelector1, Func<T, TKey> keySelector2, Func<T, TKey> keySelector3, ListSortDirection sortDirection)
        {
            List<T> sortedList = null;
            if (sortDirection == ListSortDirection.Ascending)
            {
                sortedList = Items.OrderBy(keySelector1).ThenBy(keySelector2).ThenBy(keySelector3).ToList();
            }
            else
            {
                // As above, descending applies only to the first key. The second and third keys
                // are always ascending.
                sortedList = Items.OrderByDescending(keySelector1).ThenBy(keySelector2).ThenBy(keySelector3).ToList();
            }
            if (sortedList != null)
            {
                foreach (var sortedElement in sortedList)
                {
                    this.Move(IndexOf(sortedElement), sortedList.IndexOf(sortedElement));
                }
            }
        }

        #endregion


    }
}
