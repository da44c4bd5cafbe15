/*
 * Keeps items as an ordinary Collection<T> and hands out read-only IList<T> views that pair the
 * collection with a filter. A view stores no items of its own: every read runs the filter over the
 * source again, so it follows later additions and removals, and every write through a view throws
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    /// <summary>
    /// A list that hands out live, read-only views of the items a filter keeps: a view shows later
    /// additions and removals of the list.
    /// </summary>
    internal class FilterableList<T> : Collection<T>
    {
        public IList<T> GetFilteredList(IListFilter<T> filter)
        {
            // The view keeps references to this list and to the filter, and nothing is copied. A
            // null filter is accepted here and fails only when the view is first read.
            return new FilteredList(this, filter);
        }

        private class FilteredList : IList<T>
        {
            private readonly FilterableList<T> _source;
            private readonly IListFilter<T> _filter;

            public FilteredList(FilterableList<T> source, IListFilter<T> filter)
            {
                _source = source;
                _filter = filter;
            }

            private List<T> Items
            {
                // This list is rebuilt on every call, so Count, the indexer and IndexOf each cost
                // a full pass over the source. Indexes are positions among the kept items: for
                // source [a, b, c] with b filtered out, this[1] is c.
                get { return _source.Where(_filter.ShouldInclude).ToList(); }
            }

            public T this[int index]
            {
                get { return Items[index]; }
                set { throw new NotSupportedException(); }
            }

            public int Count
            {
                get { return Items.Count; }
            }

            public bool IsReadOnly
            {
                get { return true; }
            }

            public int IndexOf(T item)
            {
                return Items.IndexOf(item);
            }

            public bool Contains(T item)
            {
                return Items.Contains(item);
            }

            public void CopyTo(T[] array, int arrayIndex)
            {
                Items.CopyTo(array, arrayIndex);
            }

            public IEnumerator<T> GetEnumerator()
            {
                // This enumerates a fresh copy, so the source can change during a loop over the
                // view without the enumerator throwing.
                return Items.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(T item)
            {
                throw new NotSupportedException();
            }

            public void Insert(int index, T item)
            {
                throw new NotSupportedException();
            }

            public bool Remove(T item)
            {
                throw new NotSupportedException();
            }

            public void RemoveAt(int index)
            {
                throw new NotSupportedException();
            }

            public void Clear()
            {
                throw new NotSupportedException();
            }
        }
    }
}
