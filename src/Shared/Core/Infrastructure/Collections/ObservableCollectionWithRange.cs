using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Shared.Core.Infrastructure.Collections
{
    /// <summary>
    /// An observable collection that adds or removes a range with one notification.
    /// </summary>
    public class ObservableCollectionWithRange<T> : ObservableCollection<T>
    {
        public void AppendRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Items.Add(item);
            }

            Notify();
        }

        /// <summary>
        /// Removes the last count items; notify false leaves the notification to the next change.
        /// </summary>
        public void RemoveRangeEnd(int count, bool notify = true)
        {
            for (var i = 0; i < count && Items.Count > 0; i++)
            {
                Items.RemoveAt(Items.Count - 1);
            }

            if (notify)
            {
                Notify();
            }
        }

        private void Notify()
        {
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
