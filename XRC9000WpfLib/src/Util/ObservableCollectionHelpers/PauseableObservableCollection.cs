/*
 * ObservableCollection that can hold back its collection-change notifications. While IsPaused is
 * true, OnCollectionChanged swallows every event; setting it back to false raises one Reset so
 * bound views reload the whole list. The pause flag is also pushed to items that implement
 * IPauseable, both when the flag changes and when an item is inserted or replaced.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace XRC9000WpfLib.Util.ObservableCollectionHelpers
{
    public class PauseableObservableCollection<T> :
        ObservableCollection<T>,
        IPauseable
    {
        #region members

        private bool isPaused;

        #endregion members

        public bool IsPaused
        {
            get { return isPaused; }
            set
            {
                if (isPaused != value)
                {
                    isPaused = value;


                    // Only the items present now are updated; removed items keep whatever flag
                    // they had, since removal is not overridden.
                    foreach (var item in this.Items)
                        if (item is IPauseable)
                            ((IPauseable)item).IsPaused = this.isPaused;


                    // Example: pause, then add three items, and no CollectionChanged fires.
                    // Unpausing then raises a single Reset in place of three Add events.
                    if (!isPaused) // coming out of a paused state, need to reset the ListBox contents
                        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

                    OnPropertyChanged(new PropertyChangedEventArgs("IsPaused"));
                }
            }
        }

        // overrides

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);

            if(item is IPauseable)
            {
                IPauseable temp = item as IPauseable;
                temp.IsPaused = this.isPaused;
            }                
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);

            if (item is IPauseable)
            {
                IPauseable temp = item as IPauseable;
                temp.IsPaused = this.isPaused;
            }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!isPaused)
                base.OnCollectionChanged(e);
        }

        /// <summary>
        /// Property notifications such as Count and Item[] still fire while paused, because this
        /// forwards every change.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
        }
    }
}
