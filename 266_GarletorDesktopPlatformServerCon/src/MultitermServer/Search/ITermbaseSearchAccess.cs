using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.Search
{
	/// <summary>
	/// Single termbase search API.
	/// </summary>
	public interface ITermbaseSearchAccess
	{
		/// <summary>
		/// Get the XML with all languages.
		/// </summary>
		/// <param name="cookie">Termbase cookie.</param>
		/// <returns>LMML string containing languages from the termbase.</returns>
		string LanguagesRead(string cookie);

		/// <summary>
		/// Search the indexed termbase.
		/// </summary>
		/// <param name="cookie">Termbase cookie.</param>
		/// <param name="index">The source index name.</param>
		/// <param name="query">The query.</param>
		/// <param name="l_startingID">The ID of the entry to start search from.</param>
		/// <param name="maxHits">Maximum hits to return.</param>
		/// <param name="bstr_sourceIndex">Source index name.</param>
        /// <param name="bstr_targetIndex">Target index name.</param>
        /// <param name="ignoreFilter">Flag if search should ignore filter.</param>
		/// <param name="isFromOnline">Flag if server should make initialization by itself or call by TermServer.</param>
		/// <param name="pl_searchSpace">Used in accurate search positions calculations.</param>
		/// <param name="pbstr_lastTerm">The source term of last search result.</param>
		/// <param name="pl_lastConceptID">Index of the concept that matched the query.</param>
		/// <returns>XML containing search results.</returns>
		string Search(string cookie, string index, string query, int l_startingID, int maxHits, string bstr_sourceIndex, string bstr_targetIndex, bool ignoreFilter, bool isFromOnline, out int pl_searchSpace, out string pbstr_lastTerm, out int pl_lastConceptID);

        /// <summary>
        /// Search next results from termbase.
        /// </summary>
        /// <param name="cookie">Termbase cookie.</param>
        /// <param name="searchExpression">The query.</param>
        /// <param name="lastTerm">Term at which to start search from.</param>
        /// <param name="l_lastConceptID">Concept ID of lastTerm.</param>
        /// <param name="index">The source index name.</param>
        /// <param name="maxHits">Maximum hits to return.</param>
        /// <param name="bstr_sourceIndex">Source index name.</param>
        /// <param name="bstr_targetIndex">Target index name.</param>
        /// <param name="ignoreFilter">Flag if search should ignore filter.</param>
        /// <param name="pl_lastConceptID">ID of concept from last search performed.</param>
        /// <param name="pbstr_lastTerm">Term from last search.</param>
        /// <returns>XML string containing search results.</returns>
        string SearchNext(string cookie, string searchExpression, string lastTerm,
			int l_lastConceptID, string index, int maxHits, string bstr_sourceIndex,
            string bstr_targetIndex, bool ignoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID);

        /// <summary>
        /// Search previous results from termbase.
        /// </summary>
        /// <param name="cookie">Termbase cookie.</param>
        /// <param name="searchExpression">The query.</param>
        /// <param name="lastTerm">Term at which to start search from.</param>
        /// <param name="l_lastConceptID">Concept ID of lastTerm.</param>
        /// <param name="index">The source index name.</param>
        /// <param name="maxHits">Maximum hits to return.</param>
        /// <param name="bstr_sourceIndex">Source index name.</param>
        /// <param name="bstr_targetIndex">Target index name.</param>
        /// <param name="ignoreFilter">Flag if search should ignore filter.</param>
        /// <param name="pl_lastConceptID">ID of concept from last search performed.</param>
        /// <param name="pbstr_lastTerm">Term from last search.</param>
        /// <returns>XML string containing search results.</returns>
        string SearchPrevious(string cookie, string searchExpression, string lastTerm,
			int l_lastConceptID, string index, int maxHits, string bstr_sourceIndex,
            string bstr_targetIndex, bool ignoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID);

		/// <summary>
		/// Search the indexed termbase for terms that have target language defined.
		/// </summary>
		/// <param name="cookie">Termbase cookie.</param>
		/// <param name="index">The source index name.</param>
		/// <param name="query">The query.</param>
		/// <param name="l_startingID">The ID of the entry to start search from.</param>
		/// <param name="maxHits">Maximum hits to return.</param>
		/// <param name="bstr_sourceIndex">Source index name.</param>
		/// <param name="bstr_targetIndex">Target index name.</param>
        /// <param name="ignoreFilter">Flag if search should ignore filter.</param>
		/// <param name="isFromOnline">Flag if server should make initialization by itself or call by TermServer.</param>
		/// <param name="pl_searchSpace">Used in accurate search positions calculations.</param>
		/// <param name="pbstr_lastTerm">The source term of last search result.</param>
		/// <param name="pl_lastConceptID">Index of the concept that matched the query.</param>
		/// <returns>XML containing search results.</returns>
		string SearchExistTarget(string cookie, string index, string query, int l_startingID, int maxHits, string bstr_sourceIndex, string bstr_targetIndex, bool ignoreFilter, bool isFromOnline, out int pl_searchSpace, out string pbstr_lastTerm, out int pl_lastConceptID);

		/// <summary>
		/// Search fnext results for terms that have target language defined.
		/// </summary>
		/// <param name="cookie">Termbase cookie.</param>
		/// <param name="searchExpression">The query.</param>
		/// <param name="lastTerm">Term at which to start search from.</param>
		/// <param name="l_lastConceptID">Concept ID of lastTerm.</param>
		/// <param name="index">The source index name.</param>
		/// <param name="maxHits">Maximum hits to return.</param>
		/// <param name="bstr_sourceIndex">Source index name.</param>
		/// <param name="bstr_targetIndex">Target index name.</param>
        /// <param name="ignoreFilter">Flag if search should ignore filter.</param>
		/// <param name="pl_lastConceptID">ID of concept from last search performed.</param>
		/// <param name="pbstr_lastTerm">Term from last search.</param>
		/// <returns>XML string containing search results.</returns>
		string SearchNextExistTarget(string cookie, string searchExpression, string lastTerm, int l_lastConceptID, string index, int maxHits, string bstr_sourceIndex, string bstr_targetIndex, bool ignoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID);

		/// <summary>
		/// Search previous results for terms that have target language defined.
		/// </summary>
		/// <param name="cookie">Termbase cookie.</param>
		/// <param name="searchExpression">The query.</param>
		/// <param name="lastTerm">Term at which to start search from.</param>
		/// <param name="l_lastConceptID">Concept ID of lastTerm.</param>
		/// <param name="index">The source index name.</param>
		/// <param name="maxHits">Maximum hits to return.</param>
		/// <param name="bstr_sourceIndex">Source index name.</param>
		/// <param name="bstr_targetIndex">Target index name.</param>
        /// <param name="ignoreFilter">Flag if search should ignore filter.</param>
		/// <param name="pl_lastConceptID">ID of concept from last search performed.</param>
		/// <param name="pbstr_lastTerm">Term from last search.</param>
		/// <returns>XML string containing search results.</returns>
		string SearchPreviousExistTarget(string cookie, string searchExpression, string lastTerm, int l_lastConceptID, string index, int maxHits, string bstr_sourceIndex, string bstr_targetIndex, bool ignoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID);
	}
}
