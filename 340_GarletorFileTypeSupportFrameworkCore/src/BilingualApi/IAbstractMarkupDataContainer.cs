using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// An ordered list of markup data items that can be nested (segments, tag pairs, paragraphs, markers).
    /// </summary>
    public interface IAbstractMarkupDataContainer : IList<IAbstractMarkupData>
    {
        /// <summary>
        /// All items in this container and, depth first, in the containers it holds.
        /// </summary>
        IEnumerable<IAbstractMarkupData> AllSubItems { get; }

        /// <summary>
        /// Locations of all items in this container and its sub-containers, depth first.
        /// </summary>
        IEnumerable<Location> Locations { get; }

        /// <summary>
        /// The first item, depth first, that the predicate accepts, or null.
        /// </summary>
        IAbstractMarkupData Find(Predicate<IAbstractMarkupData> match);

        /// <summary>
        /// Splits the container before the item at the index: the items from there on go into a copy of the container
        /// (made without items), which is returned in no container; the caller puts it where it belongs.
        /// </summary>
        IAbstractMarkupDataContainer Split(int splitBeforeItemIndex);

        /// <summary>
        /// Calls the action for every item, depth first.
        /// </summary>
        void ForEachSubItem(Action<IAbstractMarkupData> action);

        /// <summary>
        /// The location of the first item after <paramref name="startLocation"/> that the predicate accepts, or null.
        /// </summary>
        Location Find(Location startLocation, Predicate<Location> match);

        /// <summary>
        /// Moves all items to the end of <paramref name="destinationContainer"/>.
        /// </summary>
        void MoveAllItemsTo(IAbstractMarkupDataContainer destinationContainer);

        /// <summary>
        /// Moves all items into <paramref name="destinationContainer"/>, inserting them at <paramref name="insertAtIndex"/>.
        /// </summary>
        void MoveAllItemsTo(IAbstractMarkupDataContainer destinationContainer, int insertAtIndex);

        /// <summary>
        /// Moves <paramref name="count"/> items from <paramref name="startIndex"/> to the end of <paramref name="destinationContainer"/>.
        /// </summary>
        void MoveItemsTo(IAbstractMarkupDataContainer destinationContainer, int startIndex, int count);

        /// <summary>
        /// Moves <paramref name="count"/> items from <paramref name="startIndex"/> into <paramref name="destinationContainer"/> at <paramref name="destinationIndex"/>.
        /// </summary>
        void MoveItemsTo(IAbstractMarkupDataContainer destinationContainer, int destinationIndex, int startIndex, int count);
    }
}
