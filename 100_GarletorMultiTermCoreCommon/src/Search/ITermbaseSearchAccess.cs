/*
 * Declares the search calls on a termbase, each picking the termbase by a cookie string and
 * returning its results as a string. Search and SearchExistTarget start a query and also report a
 * search space. The Next and Previous calls take a last term and concept id and hand back new
 * ones, so each call's outputs can feed the following call's inputs to page through hits.
 */
namespace Garletor.MultiTerm.Core.Common.Search
{
    public interface ITermbaseSearchAccess
    {
        string LanguagesRead(string Cookie);
        string Search(string Cookie, string Index, string Query, int l_startingID, int MaxHits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, bool IsFromOnline, out int pl_searchSpace, out string pbstr_lastTerm, out int pl_lastConceptID);
        string SearchNext(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int MaxHits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID);
        string SearchPrevious(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int MaxHits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID);
        /// <summary>
        /// Takes the same parameters and gives the same outputs as Search.
        /// </summary>
        string SearchExistTarget(string Cookie, string Index, string Query, int l_startingID, int MaxHits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, bool IsFromOnline, out int pl_searchSpace, out string pbstr_lastTerm, out int pl_lastConceptID);
        string SearchNextExistTarget(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int MaxHits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID);
        string SearchPreviousExistTarget(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int MaxHits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID);
    }
}
