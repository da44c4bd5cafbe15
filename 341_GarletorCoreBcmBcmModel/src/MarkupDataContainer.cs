/*
 * Base for markup items that hold an ordered child list, exposed as IList<MarkupData>. Every
 * change goes through a private collection that keeps each child's Parent in step: inserting first
 * detaches the item from any other container, and removing, replacing or clearing sets Parent to
 * null. It also offers depth-first traversal, moving runs of children between containers, and a
 * deep clone that rebuilds the child list from cloned children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// Markup data that holds other markup data, in order.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class MarkupDataContainer : MarkupData, IList<MarkupData>
    {
        /// <summary>
        /// Not readonly, because CloneItem must give the MemberwiseClone copy its own collection
        /// instead of one shared with the source.
        /// </summary>
        private ChildCollection _children;

        protected MarkupDataContainer()
        {
            _children = new ChildCollection(this);
        }

        // The children are read by their "type" whatever settings the document is read with.
        [JsonProperty("children", Order = 100, ItemConverterType = typeof(Serialization.MarkupDataConverter))]
        public IList<MarkupData> Children => _children;

        /// <summary>
        /// All items in the container and, depth first, in the containers it holds.
        /// </summary>
        public IEnumerable<MarkupData> AllSubItems
        {
            get
            {
                // Each level enumerates a snapshot taken when that level starts, so callers may
                // change the tree while iterating. Children removed after the snapshot are still
                // yielded, and children added after it are not.
                foreach (var child in _children.ToList())
                {
                    // Pre-order: a container comes before its descendants. For example, children
                    // [A, B[C]] yield A, B, C.
                    yield return child;
                    if (child is MarkupDataContainer container)
                    {
                        foreach (var subItem in container.AllSubItems)
                        {
                            yield return subItem;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// All items of type <typeparamref name="T"/>, depth first, that the filter accepts.
        /// </summary>
        public IEnumerable<T> GetAllChildren<T>(Func<T, bool> filter = null) where T : MarkupData
        {
            // The filter only sees items that are already of type T, and a null filter accepts all
            // of them.
            return AllSubItems.OfType<T>().Where(item => filter == null || filter(item));
        }

        public MarkupData this[int index]
        {
            get => _children[index];
            // Goes to SetItem, which sets Parent, but unlike Insert it does not take the item out
            // of its old container.
            set => _children[index] = value;
        }

        public int Count => _children.Count;

        public bool IsReadOnly => false;

        public void Add(MarkupData item) => _children.Add(item);

        /// <summary>
        /// Calls <paramref name="action"/> on each child in order.
        /// </summary>
        public void ForEach(Action<MarkupData> action)
        {
            // Works on a snapshot, so the action may remove or move the child it is given.
            foreach (MarkupData child in _children.ToList())
            {
                action(child);
            }
        }

        public void AddRange(IEnumerable<MarkupData> items)
        {
            // The list is copied first so that another container's Children can be passed in: each
            // Add takes the item out of that source, which would otherwise break the enumeration.
            foreach (var item in items.ToList())
            {
                _children.Add(item);
            }
        }

        public void Insert(int index, MarkupData item) => _children.Insert(index, item);

        public bool Remove(MarkupData item) => _children.Remove(item);

        public void RemoveAt(int index) => _children.RemoveAt(index);

        public void Clear() => _children.Clear();

        public bool Contains(MarkupData item) => _children.Contains(item);

        public int IndexOf(MarkupData item) => _children.IndexOf(item);

        public void CopyTo(MarkupData[] array, int arrayIndex) => _children.CopyTo(array, arrayIndex);

        public IEnumerator<MarkupData> GetEnumerator() => _children.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Moves <paramref name="count"/> items from <paramref name="startIndex"/> into <paramref name="target"/> at <paramref name="targetIndex"/>.
        /// </summary>
        public void MoveToContainer(MarkupDataContainer target, int startIndex, int targetIndex, int count)
        {
            // The items are picked before any removal so that the indices don't shift underneath.
            // A start or count past the end simply takes fewer items.
            var items = _children.Skip(startIndex).Take(count).ToList();
            foreach (var item in items)
            {
                _children.Remove(item);
            }
            for (var i = 0; i < items.Count; i++)
            {
                // targetIndex is a position in target after the items have left this container,
                // which matters when target is this container.
                target.Insert(targetIndex + i, items[i]);
            }
        }

        /// <summary>
        /// Moves all items to the end of <paramref name="target"/>.
        /// </summary>
        public void MoveAllItemsTo(MarkupDataContainer target) => MoveToContainer(target, 0, target.Count, Count);

        protected override MarkupData CloneItem()
        {
            // The base makes a shallow field copy and clears Parent, but the clone would still
            // share this _children, so it is replaced next.
            var clone = (MarkupDataContainer)base.CloneItem();
            clone._children = new ChildCollection(clone);
            foreach (var child in _children)
            {
                // Each child clones itself recursively, and adding the copy sets its Parent to the
                // new container.
                clone._children.Add(child.Clone());
            }
            return clone;
        }

        /// <summary>
        /// Nested containers recurse, so the result joins the strings of all leaves; items using
        /// the base ToString add nothing.
        /// </summary>
        public override string ToString() => string.Concat(_children.Select(child => child.ToString()));

        /// <summary>
        /// The children: adding an item takes it out of its old parent and makes this container its parent.
        /// </summary>
        private sealed class ChildCollection : System.Collections.ObjectModel.Collection<MarkupData>
        {
            private readonly MarkupDataContainer _owner;

            public ChildCollection(MarkupDataContainer owner)
            {
                _owner = owner;
            }

            protected override void InsertItem(int index, MarkupData item)
            {
                if (item == null)
                {
                    throw new ArgumentNullException(nameof(item));
                }
                // An item already held by another container leaves it first, so it is never in two
                // containers. Inserting an item that this container already holds adds a second
                // entry.
                if (item.Parent != null && !ReferenceEquals(item.Parent, _owner))
                {
                    item.Parent.Remove(item);
                }
                item.Parent = _owner;
                base.InsertItem(Math.Min(index, Count), item);
            }

            protected override void SetItem(int index, MarkupData item)
            {
                // The displaced child is detached, but the incoming item's old container is not
                // updated here.
                this[index].Parent = null;
                item.Parent = _owner;
                base.SetItem(index, item);
            }

            /// <summary>
            /// Parent is cleared before removal so removed items no longer report this container.
            /// </summary>
            protected override void RemoveItem(int index)
            {
                this[index].Parent = null;
                base.RemoveItem(index);
            }

            protected override void ClearItems()
            {
                foreach (var item in this)
                {
                    item.Parent = null;
                }
                base.ClearItems();
            }
        }
    }
}
