using System.Collections.Generic;
using System.Text;
using Garletor.MultiTerm.Core.Contracts;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    /// <summary>
    /// class that encapsulates grouped multiple search tasks
    /// </summary>
    internal class TermbaseSearch : ISearch
    {
        /// <summary>
        /// get/set search cookie.
        /// </summary>
        public string SearchCookie
        {
            get;
            set;
        }

        /// <summary>
        /// get/set whether this searcher searches online termbase
        /// </summary>
        public bool IsFromOnline
        {
            get;
            set;
        }

        /// <summary>
        /// get/set the id that feeds into the starting/ending id for search
        /// </summary>
        public int StartingId
        {
            get; set;
        }

        /// <summary>
        /// get/set whether hits from this seracher are filtered according to the domains set for this termbase
        /// </summary>
        public bool IgnoreFilter
        {
            get; set;
        }

        /// <summary>
        /// determine whether the serach request should return entries with missing target terms
        /// </summary>
        public bool TargetRequired
        {
            get; set;
        }


        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="termService">service interface as facade</param>
        public TermbaseSearch(ITerminologyConnectionProvider termService)
        {
            _terminologyService = termService;
        }

        /// <summary>
        /// Search to the specified server for the specified text
        /// </summary>
        /// <param name="text">text to be searched</param>
        /// <param name="source">source language</param>
        /// <param name="destination">target language</param>
        /// <param name="maxResultsCount">max results count</param>
        /// <returns></returns>
        public IList<SearchResult> Search(string text, ILanguage source, ILanguage destination, int maxResultsCount, int startingId, SearchMode mode )
        {

            // The search string is prefixed with the fuzzy-mode markers before either service
            // call. Paging calls must use the same mode so that they keep walking the same query.
            string tempString = AddControlCharacters(text, mode);

            string resultContent;
            // When a target is required, the call goes to the exist-target variant. That path
            // reads destination.Name directly, so a null destination throws here, while the other
            // path sends an empty name.
            if (TargetRequired)
            {
                // The source language name is passed twice: once as the search language and once
                // as the concordance follow-up language. The out values are discarded, so paging
                // has to use ids and terms taken from the returned hits.
                resultContent = _terminologyService.SearchExistTarget(SearchCookie, source.Name, tempString, startingId /* id after which search should start */,
                     maxResultsCount, source.Name, destination.Name, IgnoreFilter, IsFromOnline, out _ /* last searched id */, out _ /* last searched term */, out _ /* last search hits */);
            }
            else
            {
                resultContent = _terminologyService.TermbaseSearch(SearchCookie,           // string searchCookie
                                                                   source.Name,            // string sourceLanguageName
                                                                   tempString,             // string searchString
                                                                   startingId /* id after which search should start */,
                                                                   maxResultsCount,        // int maximumHitCount
                                                                   source.Name,            // string concordanceFollowupLanguage
                                                                   destination == null ? string.Empty : destination.Name, // string targetLanguageName
                                                                   IgnoreFilter,           // bool ignoreFilter
                                                                   IsFromOnline,           // bool includeRemoteTermbases
                                                                   out _ /* last searched id */, // out int lastSearchedId
                                                                   out _ /* last searched term */, // out string lastSearchedTerm
                                                                   out _  /* last search hits */ );    // out int lastSearchResultHits
            }

            return SearchResultConvertor.FromXml(resultContent);
        }


        /// <summary>
        /// Search to the specified server for the text at the previous position
        /// </summary>
        /// <param name="text">string to be searched for</param>
        /// <param name="source">source language</param>
        /// <param name="destination">target language</param>
        /// <param name="maxResultsCount">max results count</param>
        /// <param name="previousTerm">previous search term's text</param>
        /// <param name="previousId">previous search term's record id</param>
        /// <returns></returns>
        internal IList<SearchResult> SearchPrevious(string text, ILanguage source, ILanguage destination, int maxResultsCount, string previousTerm, int previousId, SearchMode mode)
        {
            string tempString = AddControlCharacters(text, mode);

            string resultContent;
            if(TargetRequired)
            {
                // Paging backwards starts from the term and record id of the previous page's
                // boundary hit. Both values are needed to position the cursor.
                resultContent = _terminologyService.SearchPreviousExistTarget(SearchCookie,
                                                                   tempString,             // string searchString
                                                                   previousTerm,           // string startingTerm
                                                                   previousId,             // Int32 startingId
                                                                   source.Name,            // string sourceLanguageName
                                                                   maxResultsCount,        // int maximumHitCount
                                                                   source.Name,            // string concordanceFollowupLanguage
                                                                   destination.Name,       // string targetLanguageName
                                                                   IgnoreFilter,           // bool ignoreFilter
                                                                   out string lastSearchedTerm, // out string lastSearchedTerm
                                                                   out int lastSearchResultHits );    // out int lastSearchResultHits
            }
            else
            {
                resultContent = _terminologyService.TermbaseSearchPrevious(SearchCookie,           // string searchCookie
                                                                   tempString,             // string searchString
                                                                   previousTerm,           // string startingTerm
                                                                   previousId,             // Int32 startingId
                                                                   source.Name,            // string sourceLanguageName
                                                                   maxResultsCount,        // int maximumHitCount
                                                                   source.Name,            // string concordanceFollowupLanguage
                                                                   destination == null ? string.Empty : destination.Name, // string targetLanguageName
                                                                   IgnoreFilter,           // bool ignoreFilter
                                                                   out string lastSearchedTerm, // out string lastSearchedTerm
                                                                   out int lastSearchResultHits );    // out int lastSearchResultHits
            }

            return SearchResultConvertor.FromXml(resultContent);
        }

        /// <summary>
        /// Search to the specified server for the text at the next position
        /// </summary>
        /// <param name="text">string to be searched for</param>
        /// <param name="source">source language</param>
        /// <param name="destination">target language</param>
        /// <param name="maxResultsCount">max results count</param>
        /// <param name="startingTerm">starting search term's text</param>
        /// <param name="startingId">starting search term's record id</param>
        /// <returns></returns>
        internal IList<SearchResult> SearchNext(string text, ILanguage source, ILanguage destination, int maxResultsCount, string startingTerm, int startingId, SearchMode mode)
        {
            string tempString = AddControlCharacters(text, mode);

            string resultContent;
            if (TargetRequired)
            {
                // Paging forwards uses the same pairing as SearchPrevious, but anchored on the
                // last hit of the current page.
                resultContent = _terminologyService.SearchNextExistTarget(SearchCookie,
                                                                   tempString,             // string searchString
                                                                   startingTerm,           // string startingTerm
                                                                   startingId,             // Int32 startingId
                                                                   source.Name,            // string sourceLanguageName
                                                                   maxResultsCount,        // int maximumHitCount
                                                                   source.Name,            // string concordanceFollowupLanguage
                                                                   destination.Name,       // string targetLanguageName
                                                                   IgnoreFilter,           // bool ignoreFilter
                                                                   out string lastSearchedTerm, // out string lastSearchedTerm
                                                                   out int lastSearchResultHits );    // out int lastSearchResultHits
            }
            else
            {
                resultContent = _terminologyService.TermbaseSearchNext(SearchCookie,           // string searchCookie
                                                                   tempString,             // string searchString
                                                                   startingTerm,           // string startingTerm
                                                                   startingId,             // Int32 startingId
                                                                   source.Name,            // string sourceLanguageName
                                                                   maxResultsCount,        // int maximumHitCount
                                                                   source.Name,            // string concordanceFollowupLanguage
                                                                   destination == null ? string.Empty : destination.Name, // string targetLanguageName
                                                                   IgnoreFilter,           // bool ignoreFilter
                                                                   out string lastSearchedTerm, // out string lastSearchedTerm
                                                                   out int lastSearchResultHits );    // out int lastSearchResultHits
            }

            return SearchResultConvertor.FromXml(resultContent);
        }

        /// <summary>
        /// Only the two fuzzy modes change the text; every other mode sends the text through
        /// unchanged.
        /// </summary>
        private static string AddControlCharacters( string text, SearchMode mode)
        {
            string tempString;
            switch (mode)
            {
                // apply concordance fuzzy search
                case SearchMode.FullText:
                    // fuzzy text search has to be applied
                    // + a leading & sign is converted to $
                    StringBuilder sb = new StringBuilder();
                    // A leading '#' marks a fuzzy search. In text mode the remaining text is
                    // appended by DisableBatchFuzzyTextSearch, so "&abc" becomes "#$abc".
                    sb.Append('#');
                    DisableBatchFuzzyTextSearch(text, sb);
                    tempString = sb.ToString();
                    break;
                case SearchMode.Fuzzy:
                    // Terminology fuzzy search uses the "#*" prefix, so "abc" becomes "#*abc". A
                    // leading '&' is not rewritten in this mode.
                    tempString = "#*" + text;
                    break;
                default:
                    tempString = text;
                    break;
            }
            return tempString;
        }

        private static void DisableBatchFuzzyTextSearch(string text, StringBuilder sb)
        {
            // Only a single leading '&' is replaced with '$'. An '&' anywhere else in the text is
            // kept as it is.
            if (text.StartsWith("&"))
            {
                sb.Append("$");
                sb.Append(text.Substring(1));
            }
            else
            {
                sb.Append(text);
            }
        }


        private readonly ITerminologyConnectionProvider _terminologyService;
    }
}
