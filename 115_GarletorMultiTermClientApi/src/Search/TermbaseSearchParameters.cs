namespace Garletor.MultiTerm.Client.Api.Search
{
    /// <summary>
    /// Used by Termbase.Search().
    /// </summary>
    internal sealed class TermbaseSearchParameters
    {
        /// <summary>
        /// When performing a search, contains the source indexes that will be searched.
        /// </summary>
        public DefinitionIndex SourceIndex { get; set; }

        /// <summary>
        /// When performing a search, contains the target indexes that will be searched.
        /// </summary>
        public DefinitionIndex TargetIndex { get; set; }

        /// <summary>
        /// When performing a search, contains the termbase that will be searched.
        /// </summary>
        public Termbase Termbase { get; set; }

        /// <summary>
        /// When performing a search, contains the starting position for the next search.
        /// </summary>
        public SearchPosition StartingPositionNext { get; set; }

        /// <summary>
        /// When performing a search, contains the starting position for the previous search.
        /// </summary>
        public SearchPosition StartingPositionPrevious { get; set; }

        /// <summary>
        /// Leaves TargetIndex null, for searches that use only a source index.
        /// </summary>
        public TermbaseSearchParameters(Termbase termbase, DefinitionIndex sourceIndex) :
            this(termbase, sourceIndex, null)
        { }
        
        /// <summary>
        /// StartingPositionNext and StartingPositionPrevious stay null until a search sets them.
        /// </summary>
        public TermbaseSearchParameters(Termbase termbase, DefinitionIndex sourceIndex, DefinitionIndex targetIndex)
        {
            SourceIndex = sourceIndex;
            TargetIndex = targetIndex;
            Termbase = termbase;
        }

        /// <summary>
        /// Shallow copy: the index, termbase and position references are shared with the source, so
        /// changing one of those objects through either copy affects both. Throws if the argument
        /// is null.
        /// </summary>
        public TermbaseSearchParameters(TermbaseSearchParameters termbaseSearchParameters)
        {
            SourceIndex = termbaseSearchParameters.SourceIndex;
            TargetIndex = termbaseSearchParameters.TargetIndex;
            // Copies both starting positions so the copy can continue paging from where the source
            // left off.
            StartingPositionNext = termbaseSearchParameters.StartingPositionNext;
            StartingPositionPrevious = termbaseSearchParameters.StartingPositionPrevious;
            Termbase = termbaseSearchParameters.Termbase;
        }
    }
}
