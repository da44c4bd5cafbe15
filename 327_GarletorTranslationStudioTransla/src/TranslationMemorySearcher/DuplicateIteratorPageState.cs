using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemorySearcher
{
    /// <summary>
    /// A data bundle to log the state of a duplicate iterator relative to the current page
    /// of search results.
    /// </summary>
    internal class DuplicateIteratorPageState
    {
        public DuplicateIteratorPageState(DuplicateIterator.DuplicateIteratorPosition from, DuplicateIterator.DuplicateIteratorPosition to, bool forward)
        {
            // New position objects are made so later changes to the iterator's positions do not
            // alter this saved state.
            PositionFrom = new DuplicateIterator.DuplicateIteratorPosition(from.Hash, from.TUId);
            PositionTo = new DuplicateIterator.DuplicateIteratorPosition(to.Hash, to.TUId);
            Forward = forward;
        }

        public DuplicateIteratorPageState(DuplicateIteratorPageState toCopy)
        {
            Copy(toCopy);
        }

        public void Copy(DuplicateIteratorPageState toCopy)
        {
            // Copies values, not references, so this state and the source stay independent.
            PositionFrom = new DuplicateIterator.DuplicateIteratorPosition(toCopy.PositionFrom.Hash, toCopy.PositionFrom.TUId);
            PositionTo = new DuplicateIterator.DuplicateIteratorPosition(toCopy.PositionTo.Hash, toCopy.PositionTo.TUId);
            Forward = toCopy.Forward;
        }

        public void CopyTo(DuplicateIterator iteratorToUpdate)
        {
            // Fresh positions are given to the iterator so moving it does not change this saved
            // state.
            iteratorToUpdate.PositionFrom = new DuplicateIterator.DuplicateIteratorPosition(PositionFrom.Hash, PositionFrom.TUId);
            iteratorToUpdate.PositionTo = new DuplicateIterator.DuplicateIteratorPosition(PositionTo.Hash, PositionTo.TUId);
            iteratorToUpdate.Forward = Forward;
        }

        /// <summary>
        /// The position in the search result collection of the first entry in the page.
        /// </summary>
        public DuplicateIterator.DuplicateIteratorPosition PositionFrom { get; private set; }

        /// <summary>
        /// The position in the search result collection of the last entry in the page.
        /// </summary>
        public DuplicateIterator.DuplicateIteratorPosition PositionTo { get; private set; }

        /// <summary>
        /// Whether the iterator in the foward or reverse direction.
        /// </summary>
        public bool Forward { get; private set; }
    }
}
