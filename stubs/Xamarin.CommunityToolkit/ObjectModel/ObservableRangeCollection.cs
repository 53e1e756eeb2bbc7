// Stand-in for Xamarin.CommunityToolkit.ObjectModel.ObservableRangeCollection<T>.
// Real work: an ObservableCollection that adds many items with a single notification.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Xamarin.CommunityToolkit.ObjectModel
{
    /// <summary>
    /// An <see cref="ObservableCollection{T}"/> that can add a range of items at once.
    /// </summary>
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
        public ObservableRangeCollection()
        {
        }

        /// <summary>
        /// Appends the items and raises one CollectionChanged event: an Add event that carries
        /// all the new items and their start index, or a Reset event when
        /// <paramref name="notificationMode"/> is Reset. Nothing is raised when there is nothing
        /// to add. Only Add and Reset are accepted.
        /// </summary>
        public void AddRange(IEnumerable<T> collection, NotifyCollectionChangedAction notificationMode = NotifyCollectionChangedAction.Add)
        {
            if (collection == null)
            {
                throw new ArgumentNullException(nameof(collection));
            }

            if (notificationMode != NotifyCollectionChangedAction.Add && notificationMode != NotifyCollectionChangedAction.Reset)
            {
                throw new ArgumentException("Only Add and Reset are supported.", nameof(notificationMode));
            }

            CheckReentrancy();

            var newItems = collection.ToList();
            if (newItems.Count == 0)
            {
                return;
            }

            var startIndex = Count;
            foreach (var item in newItems)
            {
                Items.Add(item);
            }

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));

            if (notificationMode == NotifyCollectionChangedAction.Reset)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
            else
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, newItems, startIndex));
            }
        }
    }
}
