/*
 * Fills the inner Items list directly, which raises no per-item events, then raises the Count
 * change, the indexer change and one collection event itself.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace QuaroRix.Helpers
{
    /// <summary>
    /// ObservableCollection that adds or replaces many items with a single Reset notification, so
    /// a bound list redraws once instead of once per item.
    /// </summary>
    public class RangeObservableCollection<T> : ObservableCollection<T>
    {
        public RangeObservableCollection() { }

        public RangeObservableCollection(IEnumerable<T> items) : base(items) { }

        public void AddRange(IEnumerable<T> items, NotifyCollectionChangedAction notificationMode = NotifyCollectionChangedAction.Reset)
        {
            if (items == null)
                return;
            // As in ObservableCollection, this throws when a CollectionChanged handler changes the
            // collection during a notification.
            CheckReentrancy();
            int startIndex = Count;
            // Copied first so the input is enumerated once and the Add event carries exactly the
            // added items.
            var added = new List<T>(items);
            foreach (var item in added)
                Items.Add(item);
            // Any mode except Add, including the default Reset, ends in a Reset. Add sends one
            // event for all items at their start index; adding 3 items to 5 gives index 5.
            if (notificationMode != NotifyCollectionChangedAction.Add)
            {
                RaiseReset();
                return;
            }
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, added, startIndex));
        }

        public void ReplaceRange(IEnumerable<T> items)
        {
            CheckReentrancy();
            Items.Clear();
            // A null items leaves the collection empty and still raises Reset, while AddRange with
            // null raises nothing.
            if (items != null)
            {
                foreach (var item in items)
                    Items.Add(item);
            }
            RaiseReset();
        }

        private void RaiseReset()
        {
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
