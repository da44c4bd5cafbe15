using System.Collections.Generic;
using System.ComponentModel;

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
    /// <summary>
    /// Binding list that the grid can sort by column, and that code can re-sort with the current
    /// comparer.
    /// </summary>
    public class SortableList<T> : BindingList<T>
    {
        public SortableList()
        {
            Comparer = new SortableListComparer<T>();
        }

        public SortableListComparer<T> Comparer { get; set; }

        protected override bool SupportsSortingCore => true;

        // The grid reads the sorted column and direction back from these after the Reset, so a
        // second click on the same header sorts descending.
        protected override bool IsSortedCore => Comparer.SortProperty != null;

        protected override PropertyDescriptor SortPropertyCore => Comparer.SortProperty;

        protected override ListSortDirection SortDirectionCore => Comparer.SortDirection;

        public void Sort()
        {
            // The parameterless BindingList constructor backs Items with a List<T>, so this cast
            // holds.
            var items = Items as List<T>;
            items.Sort(Comparer);
        }

        /// <summary>
        /// Called when the grid sorts by a column; the comparer keeps that column and direction.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            Comparer.SortProperty = prop;
            Comparer.SortDirection = direction;
            var items = Items as List<T>;
            items.Sort(Comparer);
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
    }
}
