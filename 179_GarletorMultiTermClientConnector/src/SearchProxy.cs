using System.ServiceModel;
using Garletor.MultiTerm.Core.Common.Search;

namespace Garletor.MultiTerm.Client.Connectors
{
    /// <summary>
    /// Allows clients to call search connector methods.
    /// </summary>
    public class SearchProxy : TerminologyConnectorProxy
    {
        /// <summary>
        /// Internal so that only the parent connector creates it; every search reads the connection
        /// and session state through the base class.
        /// </summary>
        internal SearchProxy(TerminologyConnector parent)
        {
            this.Parent = parent;
        }

        /// <summary>
        /// Searches a database using the specified query and returns results in an XML format. This method returns a long list of concepts, terms, or both, and returns the results in an XML format.
        /// </summary>
        /// <param name="physicalDBName">access information used for all database connections.</param>
        /// <param name="Index">Concept or Term index. In this parameter values of "concept", "c", "C", "0" indicate concept search and value of "term", "t", "T", "1" indicates term search.</param>
        /// <param name="Query">Query for searching.</param>
        /// <param name="l_startingID">Conceptual starting point for the next search. May be either INVALID_ID for no starting point or CTRL.DEFAULT, whose meaning depends on the search direction . Default is INVALID_ID.</param>
        /// <param name="Maxhits">Search returns no more than Maxhits concepts to the Terminology Server and there are more concepts than specified by Maxhits; the search returns a NEXT SEARCH comment element to tell the client where to start the nrxt search if it wants to go forward through the search results. The search also returns a FIRST SEARCH comment element if there are more concepts than Maxhits and it found less than Maxhits items before the startingID, which means it stops when it reaches the top of the database. This lets the client go back to the first search result. If Maxhits is zero, default maximum of 1024 hits are returned. If Maxhits is greater than 1024, it is changed to 1024. If Maxhits is CTRL.DEFAULT, the session starts by searching 15 entries forward, 15 entries backward and then engine switches to automatically generate subsequent searches. Default is 1024 hits.</param>
        /// <param name="sourceIndex">MLS code for the source language or target language in the search. A value of ALL_LANGUAGES (empty) means no language restriction. If second language pair also has a valid value. This argument has the following format: sourceLanguage_targetLanguage. Default is ALL_LANGUAGES.</param>
        /// <param name="ignoreFilter">If TRUE means that the hit filter as set in preferences should be ignored for this search. If FALSE the hit filter setting will be used.</param>
        /// <param name="isFromOnline">It True then search is performed using direct database link. Applies to SQL Server database only. If False then ODBC otherwise always.</param>
        /// <param name="psearchSpace">returns the search space for the search performed.</param>
        /// <param name="plastTerm">The first term found that equals the query. If none, the return value is an empty term element. If starting point is the empty string return value is the last term in the database.</param>
        /// <param name="plastConceptID">Returns the concept ID of the hit. If no term has been found then the value is -1.</param>
        /// <returns>The search results in an XML format. </returns>
        public string Search(string physicalDBName, string index, string query, int startingID, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, bool isFromOnline, out int psearchSpace, out string plastTerm, out int plastConceptID)
        {
            // Single-termbase search. The out values hold the paging state: pass plastTerm and
            // plastConceptID back into SearchNext or SearchPrevious to continue from this point.
            return this.ConnectionProvider.TermbaseSearch(this.GetTermbaseCookie(physicalDBName), index, query, startingID, maxHits, sourceIndex, targetIndex, ignoreFilter, isFromOnline, out psearchSpace, out plastTerm, out plastConceptID);
        }

        /// <summary>
        /// This function returns the next block of hits from a terminology search. Clients must use the bstrSourceIndex, bstrTargetIndex, bIgnoreFilter , and bstrIndex parameters from their previous search or they may get errors.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="searchExpression">XML Search Expression string</param>
        /// <param name="lastTerm">(IN, OUT) The last term found that equals the query. If none, the return value is an empty term element. If starting point is the empty string return value is the last term in the database.</param>
        /// <param name="lastConceptID">(IN, OUT) the concept ID of the hit. If no term has been found then the value is -1.</param>
        /// <param name="index">"concept", "c", "C", "0" for concept search, "term", "t", "T", "1" for term search</param>
        /// <param name="maxHits">Search returns no more than Maxhits concepts to the Terminology Server and there are more concepts than specified by Maxhits; the search returns a NEXT SEARCH comment element to tell the client where to start the nrxt search if it wants to go forward through the search results. The search also returns a FIRST SEARCH comment element if there are more concepts than Maxhits and it found less than Maxhits items before the startingID, which means it stops when it reaches the top of the database. This lets the client go back to the first search result. If Maxhits is zero, default maximum of 1024 hits are returned. If Maxhits is greater than 1024, it is changed to 1024. If Maxhits is CTRL.DEFAULT, the session starts by searching 15 entries forward, 15 entries backward and then engine switches to automatically generate subsequent searches. Default is 1024 hits.</param>
        /// <param name="sourceIndex"></param>
        /// <param name="targetIndex"></param>
        /// <param name="ignoreFilter">If TRUE means that the hit filter as set in preferences should be ignored for this search. If FALSE the hit filter setting will be used.</param>
        /// <returns>XML String of search expression</returns>
        public string SearchNext(string physicalDBName, string searchExpression, string lastTerm, int lastConceptID, string index, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out string plastTerm, out int plastConceptID)
        {
            // index, sourceIndex, targetIndex and ignoreFilter must match the ones used by the
            // search being continued, or the server may return errors.
            return this.ConnectionProvider.TermbaseSearchNext(this.GetTermbaseCookie(physicalDBName), searchExpression, lastTerm, lastConceptID, index, maxHits, sourceIndex, targetIndex, ignoreFilter, out plastTerm, out plastConceptID);
        }

        /// <summary>
        /// This method is same as SearchNext with exception that it searches backward.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="searchExpression">Search expression string</param>
        /// <param name="lastTerm">(IN, OUT) The last term found that equals the query. If none, the return value is an empty term element. If starting point is the empty string return value is the last term in the database.</param>
        /// <param name="lastConceptID">(IN, OUT) the concept ID of the hit. If no term has been found then the value is -1.</param>
        /// <param name="index">"concept", "c", "C", "0" for concept search, "term", "t", "T", "1" for term search</param>
        /// <param name="maxHits">Search returns no more than Maxhits concepts to the Terminology Server and there are more concepts than specified by Maxhits; the search returns a NEXT SEARCH comment element to tell the client where to start the nrxt search if it wants to go forward through the search results. The search also returns a FIRST SEARCH comment element if there are more concepts than Maxhits and it found less than Maxhits items before the startingID, which means it stops when it reaches the top of the database. This lets the client go back to the first search result. If Maxhits is zero, default maximum of 1024 hits are returned. If Maxhits is greater than 1024, it is changed to 1024. If Maxhits is CTRL.DEFAULT, the session starts by searching 15 entries forward, 15 entries backward and then engine switches to automatically generate subsequent searches. Default is 1024 hits.</param>
        /// <param name="sourceIndex"></param>
        /// <param name="targetIndex"></param>
        /// <param name="ignoreFilter">If TRUE means that the hit filter as set in preferences should be ignored for this search. If FALSE the hit filter setting will be used.</param>
        public string SearchPrevious(string physicalDBName, string searchExpression, string lastTerm, int lastConceptID, string index, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out string plastTerm, out int plastConceptID)
        {
            // Backward counterpart of SearchNext, with the same rule that all search parameters
            // stay unchanged between pages.
            return this.ConnectionProvider.TermbaseSearchPrevious(this.GetTermbaseCookie(physicalDBName), searchExpression, lastTerm, lastConceptID, index, maxHits, sourceIndex, targetIndex, ignoreFilter, out plastTerm, out plastConceptID);
        }

        /// <summary>
        /// This method is same as search with exception that it allows clients to search for the concepts where language pair index for target language exist irrespective of which term hit. For example you are searching for "دولة" in index AR-EN and concept contains german translation for this arabic term even though english translation may not exist.
        /// </summary>
        public string SearchExistTarget(string physicalDBName, string index, string query, int startingID, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, bool isFromOnline, out int psearchSpace, out string plastTerm, out int plastConceptID)
        {
            // Hits are limited to concepts that hold an entry for the target language; the rest
            // matches Search, including its out paging values.
            return this.ConnectionProvider.SearchExistTarget(this.GetTermbaseCookie(physicalDBName), index, query, startingID, maxHits, sourceIndex, targetIndex, ignoreFilter, isFromOnline, out psearchSpace, out plastTerm, out plastConceptID);
        }

        /// <summary>
        /// This method is same as SearchNext with exception that it allows clients to search for the concepts where language pair index for target language exist irrespective of which term hit. For example you are searching for "دولة" in index AR-EN and concept contains german translation for this arabic term even though english translation may not exist.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="SearchExpression">XML object returned by a previous call to any of two search functions. This is used to identify the search .</param>
        /// <param name="LastTerm">(IN, OUT) The last term found that equals the query. If none, the return value is an empty term element. If starting point is the empty string return value is the last term in the database.</param>
        /// <param name="lastConceptID">(IN, OUT) the concept ID of the hit. If no term has been found then the value is -1.</param>
        /// <param name="index">"concept", "c", "C", "0" for concept search, "term", "t", "T", "1" for term search</param>
        /// <param name="maxHits">Search returns no more than Maxhits concepts to the Terminology Server and there are more concepts than specified by Maxhits; the search returns a NEXT SEARCH comment element to tell the client where to start the nrxt search if it wants to go forward through the search results. The search also returns a FIRST SEARCH comment element if there are more concepts than Maxhits and it found less than Maxhits items before the startingID, which means it stops when it reaches the top of the database. This lets the client go back to the first search result. If Maxhits is zero, default maximum of 1024 hits are returned. If Maxhits is greater than 1024, it is changed to 1024. If Maxhits is CTRL.DEFAULT, the session starts by searching 15 entries forward, 15 entries backward and then engine switches to automatically generate subsequent searches. Default is 1024 hits.</param>
        /// <param name="ignoreFilter">If TRUE means that the hit filter as set in preferences should be ignored for this search. If FALSE the hit filter setting will be used.</param>
        /// <returns>A string having search expression from where the search was started in XML.</returns>
        public string SearchNextExistTarget(string physicalDBName, string SearchExpression, string lastTerm, int lastConceptID, string index, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out string plastTerm, out int plastConceptID)
        {
            // Continues a search started by SearchExistTarget; mixing it with a plain Search
            // sequence breaks the rule that search parameters stay unchanged between pages.
            return this.ConnectionProvider.SearchNextExistTarget(this.GetTermbaseCookie(physicalDBName), SearchExpression, lastTerm, lastConceptID, index, maxHits, sourceIndex, targetIndex, ignoreFilter, out plastTerm, out plastConceptID);
        }

        /// <summary>
        /// This method is same as SearchPrevious with exception that it allows clients to search for the concepts where language pair index for target language exist irrespective of which term hit. For example you are searching for "دولة" in index AR-EN and concept contains german translation for this arabic term even though english translation may not exist.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="SearchExpression">XML object returned by a previous call to any of two search functions. This is used to identify the search .</param>
        /// <param name="lastTerm">(IN, OUT) The last term found that equals the query. If none, the return value is an empty term element. If starting point is the empty string return value is the last term in the database.</param>
        /// <param name="lastConceptID">(IN, OUT) the concept ID of the hit. If no term has been found then the value is -1.</param>
        /// <param name="index">"concept", "c", "C", "0" for concept search, "term", "t", "T", "1" for term search</param>
        /// <param name="maxHits">Search returns no more than Maxhits concepts to the Terminology Server and there are more concepts than specified by Maxhits; the search returns a NEXT SEARCH comment element to tell the client where to start the nrxt search if it wants to go forward through the search results. The search also returns a FIRST SEARCH comment element if there are more concepts than Maxhits and it found less than Maxhits items before the startingID, which means it stops when it reaches the top of the database. This lets the client go back to the first search result. If Maxhits is zero, default maximum of 1024 hits are returned. If Maxhits is greater than 1024, it is changed to 1024. If Maxhits is CTRL.DEFAULT, the session starts by searching 15 entries forward, 15 entries backward and then engine switches to automatically generate subsequent searches. Default is 1024 hits.</param>
        /// <param name="ignoreFilter">If TRUE means that the hit filter as set in preferences should be ignored for this search. If FALSE the hit filter setting will be used.</param>
        /// <returns>A string having search expression from where the search was started in XML.</returns>
        public string SearchPreviousExistTarget(string physicalDBName, string SearchExpression, string lastTerm, int lastConceptID, string index, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out string plastTerm, out int plastConceptID)
        {
            // Backward counterpart of SearchNextExistTarget.
            return this.ConnectionProvider.SearchPreviousExistTarget(this.GetTermbaseCookie(physicalDBName), SearchExpression, lastTerm, lastConceptID, index, maxHits, sourceIndex, targetIndex, ignoreFilter, out plastTerm, out plastConceptID);
        }

        /// <summary>
        /// Searches across several termbases in one call. It takes no physicalDBName and builds no
        /// cookie here, so each termbase's access details must travel inside termbasesParams.
        /// </summary>
        public HitTerm[] MultiSearch(TermbaseSearchParams[] termbasesParams, MultiTermSearchParams[] MultiTermSearchParams, out SearchInfo[] searchInfo)
        {
            return this.ConnectionProvider.Multisearch(termbasesParams, MultiTermSearchParams, out searchInfo);
        }

        /// <summary>
        /// Pages forward through a MultiSearch; pass the same parameter arrays, carrying the state
        /// from the previous call.
        /// </summary>
        public HitTerm[] MultiSearchNext(TermbaseSearchParams[] termbasesParams, MultiTermSearchParams[] MultiTermSearchParams, out SearchInfo[] searchInfo)
        {
            return this.ConnectionProvider.MultisearchNext(termbasesParams, MultiTermSearchParams, out searchInfo);
        }

        /// <summary>
        /// Pages backward through a MultiSearch, with the same rule that the parameter arrays carry
        /// the state from the previous call.
        /// </summary>
        public HitTerm[] MultiSearchPrev(TermbaseSearchParams[] termbasesParams, MultiTermSearchParams[] MultiTermSearchParams, out SearchInfo[] searchInfo)
        {
            return this.ConnectionProvider.MultisearchPrev(termbasesParams, MultiTermSearchParams, out searchInfo);
        }
        
        /// <summary>
        /// getTermbaseCookie() generates a termbase cookie
        /// </summary>
        /// <param name="physicalDBName"></param>
        /// <returns>new termbase cookie</returns>
        private string GetTermbaseCookie(string physicalDBName)
        {
            // Cookie derivation is identical to the other proxies, so search calls share the same
            // session and privilege binding.
            return Garletor.MultiTerm.Client.Connectors.TermbaseCookieGeneration.GetTermbaseCookie(physicalDBName, this.Cookie, this.Privilege);
        }
        
    }
    
    /// <summary>
    /// Allows clients to call search connector methods.
    /// </summary>
    public class SearchAccess : ITermbaseSearchAccess
    {
        /// <summary>
        /// Adapter that exposes the search and termbase proxies through ITermbaseSearchAccess,
        /// delegating every call unchanged.
        /// </summary>
        private readonly SearchProxy _SearchProxy;
        private readonly TermbaseProxy _TermbaseProxy;

        /// <summary>
        /// Neither argument is null-checked; a null proxy surfaces only at the first delegated
        /// call.
        /// </summary>
        public SearchAccess(SearchProxy searchProxy, TermbaseProxy termbaseProxy)
        {
            _SearchProxy = searchProxy;
            _TermbaseProxy = termbaseProxy;
        }

        #region Implementation of ITermbaseSearchAccess

        public string LanguagesRead(string physicalDBName)
        {
            // Language reads go through the termbase proxy, not the search proxy.
            return _TermbaseProxy.LanguagesRead(physicalDBName);
        }

        /// <summary>
        /// Searches a database using the specified query and returns results in an XML format. This method returns a long list of concepts, terms, or both, and returns the results in an XML format.
        /// </summary>
        /// <param name="strA">Access information used for all database connections.</param>
        /// <param name="bstrIndex">Concept or Term index. In this parameter values of "concept", "c", "C", "0" indicate concept search and value of "term", "t", "T", "1" indicates term search.</param>
        /// <param name="bstrQuery">Query for searching.</param>
        /// <param name="l_startingID">Conceptual starting point for the next search. May be either INVALID_ID for no starting point or CTRL.DEFAULT, whose meaning depends on the search direction . Default is INVALID_ID.</param>
        /// <param name="Maxhits">Search returns no more than Maxhits concepts to the Terminology Server and there are more concepts than specified by Maxhits; the search returns a NEXT SEARCH comment element to tell the client where to start the nrxt search if it wants to go forward through the search results. The search also returns a FIRST SEARCH comment element if there are more concepts than Maxhits and it found less than Maxhits items before the startingID, which means it stops when it reaches the top of the database. This lets the client go back to the first search result. If Maxhits is zero, default maximum of 1024 hits are returned. If Maxhits is greater than 1024, it is changed to 1024. If Maxhits is CTRL.DEFAULT, the session starts by searching 15 entries forward, 15 entries backward and then engine switches to automatically generate subsequent searches. Default is 1024 hits.</param>
        /// <param name="bstr_sourceIndex">MLS code for the source language or target language in the search. A value of ALL_LANGUAGES (empty) means no language restriction. If second language pair also has a valid value. This argument has the following format: sourceLanguage_targetLanguage. Default is ALL_LANGUAGES.</param>
        /// <param name="ignoreFilter">If true means that the hit filter as set in preferences should be ignored for this search. If false the hit filter setting will be used.</param>
        /// <param name="isFromOnline">It true then search is performed using direct database link. Applies to SQL Server database only. If false then ODBC otherwise always.</param>
        /// <returns>The search results in an XML format. </returns>
        public string Search(string physicalDBName, string Index, string Query, int l_startingID, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool ignoreFilter, bool isFromOnline, out int pl_searchSpace, out string pbstr_lastTerm, out int pl_lastConceptID)
        {
            // Parameter names differ from SearchProxy, but the positional order matches it
            // exactly, so the arguments are passed through unchanged.
            return _SearchProxy.Search(physicalDBName, Index, Query, l_startingID, Maxhits, bstr_sourceIndex, bstr_targetIndex, ignoreFilter, isFromOnline, out pl_searchSpace, out pbstr_lastTerm, out pl_lastConceptID);
        }

        /// <summary>
        /// This function returns the next block of hits from a terminology search. Clients must use the bstrSourceIndex, bstrTargetIndex, bIgnoreFilter , and bstrIndex parameters from their previous search or they may get errors.
        /// </summary>
        public string SearchNext(string physicalDBName, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool ignoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID)
        {
            // Delegates straight through, so the rule that search parameters stay unchanged
            // between pages applies here too.
            return _SearchProxy.SearchNext(physicalDBName, SearchExpression, LastTerm, l_lastConceptID, Index, Maxhits, bstr_sourceIndex, bstr_targetIndex, ignoreFilter, out pbstr_lastTerm, out pl_lastConceptID);
        }

        /// <summary>
        /// This method is same as SearchNext with exception that it searches backward.
        /// </summary>
        public string SearchPrevious(string physicalDBName, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool ignoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID)
        {
            // Backward paging, delegated directly to SearchProxy.SearchPrevious.
            return _SearchProxy.SearchPrevious(physicalDBName, SearchExpression, LastTerm, l_lastConceptID, Index, Maxhits, bstr_sourceIndex, bstr_targetIndex, ignoreFilter, out pbstr_lastTerm, out pl_lastConceptID);
        }

        /// <summary>
        /// This method is same as search with exception that it allows clients to search for the concepts where language pair index for target language exist irrespective of which term hit. For example you are searching for "دولة" in index AR-EN and concept contains german translation for this arabic term even though english translation may not exist.
        /// </summary>
        public string SearchExistTarget(string physicalDBName, string Index, string Query, int l_startingID, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool ignoreFilter, bool isFromOnline, out int pl_searchSpace, out string pbstr_lastTerm, out int pl_lastConceptID)
        {
            // Delegated directly to SearchProxy.SearchExistTarget; hits keep the target-language
            // restriction.
            return _SearchProxy.SearchExistTarget(physicalDBName, Index, Query, l_startingID, Maxhits, bstr_sourceIndex, bstr_targetIndex, ignoreFilter, isFromOnline, out pl_searchSpace, out pbstr_lastTerm, out pl_lastConceptID);
        }

        /// <summary>
        /// This method is same as SearchNext with exception that it allows clients to search for the concepts where language pair index for target language exist irrespective of which term hit. For example you are searching for "دولة" in index AR-EN and concept contains german translation for this arabic term even though english translation may not exist.
        /// </summary>
        public string SearchNextExistTarget(string physicalDBName, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool ignoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID)
        {
            // Forward paging of an existing-target search, delegated unchanged.
            return _SearchProxy.SearchNextExistTarget(physicalDBName, SearchExpression, LastTerm, l_lastConceptID, Index, Maxhits, bstr_sourceIndex, bstr_targetIndex, ignoreFilter, out pbstr_lastTerm, out pl_lastConceptID);
        }

        /// <summary>
        /// This method is same as SearchPrevious with exception that it allows clients to search for the concepts where language pair index for target language exist irrespective of which term hit. For example you are searching for "دولة" in index AR-EN and concept contains german translation for this arabic term even though english translation may not exist.
        /// </summary>
        public string SearchPreviousExistTarget(string physicalDBName, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool ignoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID)
        {
            // Backward paging of an existing-target search, delegated unchanged.
            return _SearchProxy.SearchPreviousExistTarget(physicalDBName, SearchExpression, LastTerm, l_lastConceptID, Index, Maxhits, bstr_sourceIndex, bstr_targetIndex, ignoreFilter, out pbstr_lastTerm, out pl_lastConceptID);
        }

        /// <summary>Gets an instance of a TerminologyConnector cast as object (for backwards compatibility)</summary>
        public TerminologyConnector _GetTerminologyConnectorForCOM()
        {
            // Returns the connector held by the termbase proxy, not a new instance.
            return _TermbaseProxy._GetTerminologyConnectorForCOM();
        }

        #endregion
    }
}
