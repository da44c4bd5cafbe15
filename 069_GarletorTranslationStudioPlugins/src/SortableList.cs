/*
 * Binding list whose sort requests store the property and direction in its comparer and sort the
 * backing list in place; Sort reapplies those settings without raising a change notification.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Garletor.TranslationStudio.Plugins.Bookmarks
{
    /// <summary>
    /// Sortable generic BindingList that sorts its items with a property based comparer.
    /// </summary>
    public class SortableList<T> : BindingList<T>
    {
        public SortableList()
        {
            Comparer = new SortableListComparer<T>();
        }

        public SortableListComparer<T> Comparer { get; set; }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            Comparer.SortProperty = prop;
            Comparer.SortDirection = direction;

            // Sorting only happens when the backing store is a List<T>.
            var items = Items as List<T>;
            if (items != null) items.Sort(Comparer);
            // A Reset event makes bound views re-read every item, since any position may have
            // moved.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        public void Sort()
        {
            var items = Items as List<T>;
            if (items != null) items.Sort(Comparer);
        }
    }
}
