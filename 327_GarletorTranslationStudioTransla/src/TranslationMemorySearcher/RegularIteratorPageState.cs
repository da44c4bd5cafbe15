namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemorySearcher
{
    /// <summary>
    /// A data bundle to log the state of an iterator relative to the current page
    /// of search results.
    /// </summary>
    internal class RegularIteratorPageState
    {
        public int PositionFrom { get; }
        public int PositionTo { get; }
        public bool Forward { get; }

        public RegularIteratorPageState(int from, int to, bool forward)
        {
            // Immutable; the copy constructor yields an equal, independent value.
            PositionFrom = from;
            PositionTo = to;
            Forward = forward;
        }

        public RegularIteratorPageState(RegularIteratorPageState toCopy)
            : this (toCopy.PositionFrom, toCopy.PositionTo, toCopy.Forward)
        {         
        }
    }
}
