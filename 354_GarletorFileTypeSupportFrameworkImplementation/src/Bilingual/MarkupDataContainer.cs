using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// An ordered list of markup data items that keeps each item's <see cref="IAbstractMarkupData.Parent"/>: an item put
    /// in the container leaves the container it was in, an item taken out has no parent. Items are found by reference;
    /// two containers are equal when they are of one class and their items are equal one by one.
    /// </summary>
    public class MarkupDataContainer : IAbstractMarkupDataContainer
    {
        protected List<IAbstractMarkupData> _Content = new List<IAbstractMarkupData>();

        public MarkupDataContainer()
        {
        }

        /// <summary>
        /// A container with copies of the other container's items.
        /// </summary>
        public MarkupDataContainer(IAbstractMarkupDataContainer other)
        {
            foreach (var item in other)
            {
                Add((IAbstractMarkupData)item.Clone());
            }
        }

        public IAbstractMarkupData this[int index]
        {
            get => _Content[index];
            set
            {
                var old = _Content[index];
                if (ReferenceEquals(old, value))
                {
                    return;
                }
                Detach(value);
                index = IndexOf(old);
                old.Parent = null;
                _Content[index] = value;
                value.Parent = this;
            }
        }

        public int Count => _Content.Count;

        public bool IsReadOnly => false;

        public void Add(IAbstractMarkupData item) => Insert(Count, item);

        public void Insert(int index, IAbstractMarkupData item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            if (ReferenceEquals(item.Parent, this))
            {
                var oldIndex = IndexOf(item);
                if (oldIndex >= 0)
                {
                    _Content.RemoveAt(oldIndex);
                    if (oldIndex < index)
                    {
                        index--;
                    }
                }
            }
            else
            {
                Detach(item);
            }
            _Content.Insert(index, item);
            item.Parent = this;
        }

        public bool Remove(IAbstractMarkupData item)
        {
            var index = IndexOf(item);
            if (index < 0)
            {
                return false;
            }
            RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            var item = _Content[index];
            _Content.RemoveAt(index);
            item.Parent = null;
        }

        public void Clear()
        {
            foreach (var item in _Content)
            {
                item.Parent = null;
            }
            _Content.Clear();
        }

        public int IndexOf(IAbstractMarkupData item)
        {
            for (var i = 0; i < _Content.Count; i++)
            {
                if (ReferenceEquals(_Content[i], item))
                {
                    return i;
                }
            }
            return -1;
        }

        public bool Contains(IAbstractMarkupData item) => IndexOf(item) >= 0;

        public void CopyTo(IAbstractMarkupData[] array, int arrayIndex) => _Content.CopyTo(array, arrayIndex);

        public IEnumerator<IAbstractMarkupData> GetEnumerator() => _Content.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// All items, depth first, as they are when it is read (the list does not change with the content).
        /// </summary>
        public IEnumerable<IAbstractMarkupData> AllSubItems
        {
            get
            {
                var items = new List<IAbstractMarkupData>();
                CollectSubItems(this, items);
                return items;
            }
        }

        public IEnumerable<Location> Locations
        {
            get
            {
                var locations = new List<Location>();
                CollectLocations(this, new List<LevelLocation>(), locations);
                return locations;
            }
        }

        public IAbstractMarkupData Find(Predicate<IAbstractMarkupData> match) => AllSubItems.FirstOrDefault(item => match(item));

        public Location Find(Location startLocation, Predicate<Location> match)
        {
            var location = (Location)startLocation.Clone();
            while (location.MoveNext())
            {
                if (location.ItemAtLocation != null && match(location))
                {
                    return location;
                }
            }
            return null;
        }

        public void ForEachSubItem(Action<IAbstractMarkupData> action)
        {
            foreach (var item in AllSubItems)
            {
                action(item);
            }
        }

        /// <summary>
        /// Moves the items from the index on into a copy of this container (made without items) and returns the copy,
        /// which is in no container: the caller puts it where it belongs.
        /// </summary>
        public IAbstractMarkupDataContainer Split(int splitBeforeItemIndex)
        {
            if (splitBeforeItemIndex < 0 || splitBeforeItemIndex > Count)
            {
                throw new ArgumentOutOfRangeException(nameof(splitBeforeItemIndex));
            }
            var copy = CreateEmptyCopy();
            MoveItemsTo(copy, splitBeforeItemIndex, Count - splitBeforeItemIndex);
            return copy;
        }

        public void MoveAllItemsTo(IAbstractMarkupDataContainer destinationContainer)
        {
            MoveItemsTo(destinationContainer, destinationContainer.Count, 0, Count);
        }

        public void MoveAllItemsTo(IAbstractMarkupDataContainer destinationContainer, int insertAtIndex)
        {
            MoveItemsTo(destinationContainer, insertAtIndex, 0, Count);
        }

        public void MoveItemsTo(IAbstractMarkupDataContainer destinationContainer, int startIndex, int count)
        {
            MoveItemsTo(destinationContainer, destinationContainer.Count, startIndex, count);
        }

        /// <summary>
        /// Takes the items out, then inserts them in their order at the destination index (counted after they are out).
        /// </summary>
        public void MoveItemsTo(IAbstractMarkupDataContainer destinationContainer, int destinationIndex, int startIndex, int count)
        {
            if (destinationContainer == null)
            {
                throw new ArgumentNullException(nameof(destinationContainer));
            }
            var items = _Content.GetRange(startIndex, count);
            for (var i = count - 1; i >= 0; i--)
            {
                RemoveAt(startIndex + i);
            }
            for (var i = 0; i < items.Count; i++)
            {
                destinationContainer.Insert(destinationIndex + i, items[i]);
            }
        }

        /// <summary>
        /// A deep copy: a copy of this container made without items, holding copies of the items.
        /// </summary>
        public virtual object Clone()
        {
            var clone = CreateEmptyCopy();
            foreach (var item in _Content)
            {
                clone.Add((IAbstractMarkupData)item.Clone());
            }
            return clone;
        }

        /// <summary>
        /// A container of this class with copies of this one's properties and no items.
        /// </summary>
        protected virtual MarkupDataContainer CreateEmptyCopy() => new MarkupDataContainer();

        /// <summary>
        /// Whether the other container (of this class) has the same properties; the items are compared apart.
        /// </summary>
        protected virtual bool PropertiesEqual(MarkupDataContainer other) => true;

        /// <summary>
        /// The items' text, one after the other.
        /// </summary>
        public override string ToString() => string.Concat(_Content);

        public override bool Equals(object obj)
        {
            return obj is MarkupDataContainer other && other.GetType() == GetType()
                && other._Content.SequenceEqual(_Content) && PropertiesEqual(other);
        }

        public override int GetHashCode() => _Content.Aggregate(17, (hash, item) => hash * 31 + item.GetHashCode());

        private static void CollectSubItems(IAbstractMarkupDataContainer container, List<IAbstractMarkupData> items)
        {
            foreach (var item in container)
            {
                items.Add(item);
                if (item is IAbstractMarkupDataContainer subContainer)
                {
                    CollectSubItems(subContainer, items);
                }
            }
        }

        private static void CollectLocations(IAbstractMarkupDataContainer container, List<LevelLocation> path, List<Location> locations)
        {
            for (var i = 0; i < container.Count; i++)
            {
                var levels = new List<LevelLocation>(path) { new LevelLocation(container, i) };
                locations.Add(new Location(levels.Select(l => (LevelLocation)l.Clone())));
                if (container[i] is IAbstractMarkupDataContainer subContainer)
                {
                    CollectLocations(subContainer, levels, locations);
                }
            }
        }

        private void Detach(IAbstractMarkupData item)
        {
            if (item.Parent != null)
            {
                item.RemoveFromParent();
            }
        }
    }
}
