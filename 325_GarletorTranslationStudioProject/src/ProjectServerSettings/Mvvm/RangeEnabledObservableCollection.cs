/*
 * ObservableCollection that adds or removes many items through the underlying Items list, with no
 * notification per item, then raises a single Reset change.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm
{
    public class RangeEnabledObservableCollection<T> : ObservableCollection<T>
    {
        public RangeEnabledObservableCollection()
        {
        }

        public RangeEnabledObservableCollection(IEnumerable<T> items) : base(items)
        {
        }

        public void InsertRange(IEnumerable<T> items)
        {
            // Throws InvalidOperationException when called during a CollectionChanged notification
            // that has more than one handler.
            CheckReentrancy();
            foreach (var item in items)
            {
                Items.Add(item);
            }

            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void RemoveRange(IEnumerable<T> items)
        {
            CheckReentrancy();
            foreach (var item in items)
            {
                // Removes the first occurrence of each item and skips items that are not present;
                // Reset is raised even when nothing changed.
                Items.Remove(item);
            }

            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
