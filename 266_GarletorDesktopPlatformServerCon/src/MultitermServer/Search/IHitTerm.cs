namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.Search
{
    /// <summary>
    /// A term found by a termbase search.
    /// </summary>
    public interface IHitTerm
    {
        /// <summary>
        /// Name of the termbase the term was found in.
        /// </summary>
        string TermbaseName { get; }

        /// <summary>
        /// Name of the index the term belongs to.
        /// </summary>
        string Index { get; }

        /// <summary>
        /// Locale of the index <see cref="Index"/>
        /// </summary>
        string IndexLocale { get; }

        /// <summary>
        /// The term text.
        /// </summary>
        string Term { get; }

        /// <summary>
        /// Id of the term.
        /// </summary>
        int TermId { get; }

        /// <summary>
        /// Id of the entry holding the term.
        /// </summary>
        int EntryId { get; }

        /// <summary>
        /// Score of the hit.
        /// </summary>
        int Score { get; }
    }
}
