namespace Garletor.MultiTerm.Core.Common.Search
{
    /// <summary>
    /// One search hit; TermId and EntryId together locate the term within its concept.
    /// </summary>
    public interface IHitTerm
    {
        string TermbaseName { get; }	// source termbase

        string Index { get; }	        // index to which the term(s) belongs to (e. g. "French")
        
        string IndexLocale { get; }	    // index locale

        string Term { get; }            // term(s)

        int TermId { get; }	            // term unique ID

        int EntryId { get; }	        // concept unique ID

        /// <summary>
        /// Percentage from 0 to 100, for example 70 for a partial fuzzy match.
        /// </summary>
        int Score { get; }      	        // searching hit quality in percentage (e. g. "70")
    }
}
