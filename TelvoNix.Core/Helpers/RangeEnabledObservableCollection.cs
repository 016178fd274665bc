/*
 * Replaces the whole content in one step. The items go silently into the inner list, and listeners
 * then get a single Count notice, a single indexer notice and a Reset.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace TelvoNix.Core.Helpers
{
    /// <summary>
    /// An ObservableCollection whose whole content can be swapped with one change notice.
    /// </summary>
    public class RangeEnabledObservableCollection<T> : ObservableCollection<T>
    {
        public void ReplaceRange(IEnumerable<T> items)
        {
            // Writing to Items instead of the collection raises no event per item. For example,
            // 100 items give one Reset rather than a Reset followed by 100 Add notices.
            Items.Clear();
            foreach (var item in items)
            {
                Items.Add(item);
            }

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
