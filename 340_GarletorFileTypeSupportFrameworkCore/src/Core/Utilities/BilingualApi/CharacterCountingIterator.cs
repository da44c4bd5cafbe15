using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi
{
    /// <summary>
    /// Goes through content from a location, depth first, and counts the characters of the items it passes:
    /// each item is counted where it starts by a start visitor, each container where it ends by an end visitor.
    /// </summary>
    public class CharacterCountingIterator
    {
        private readonly StartOfItemCharacterCounterVisitor _startVisitor;
        private readonly EndOfItemCharacterCounterVisitor _endVisitor;

        public CharacterCountingIterator(Location startLocation)
            : this(startLocation, () => new StartOfItemCharacterCounterVisitor(), () => new EndOfItemCharacterCounterVisitor())
        {
        }

        public CharacterCountingIterator(Location startLocation, Func<StartOfItemCharacterCounterVisitor> startVisitor, Func<EndOfItemCharacterCounterVisitor> endVisitor)
        {
            CurrentLocation = (Location)startLocation.Clone();
            _startVisitor = startVisitor();
            _endVisitor = endVisitor();
        }

        public Location CurrentLocation { get; }

        /// <summary>
        /// The characters counted so far.
        /// </summary>
        public int CharacterCount => _startVisitor.Count + _endVisitor.Count;

        /// <summary>
        /// Counts the item at the current location (or the container the location leaves) and moves past it;
        /// returns false at the end of the content.
        /// </summary>
        public bool MoveNext()
        {
            var bottom = CurrentLocation.BottomLevel;
            if (bottom == null)
            {
                return false;
            }
            var item = bottom.ItemAtLocation;
            if (item != null)
            {
                item.AcceptVisitor(_startVisitor);
            }
            else if (CurrentLocation.Levels.Count > 1 && bottom.Parent is IAbstractMarkupData closedContainer)
            {
                closedContainer.AcceptVisitor(_endVisitor);
            }
            return CurrentLocation.MoveNext();
        }
    }
}
