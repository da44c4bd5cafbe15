/*
 * Raised when waiting for search threads ends in a thread abort while Abort is running; it keeps
 * the search text.
 */
using System;


namespace Garletor.MultiTerm.Client.TerminologyProvider.Search
{    
    public class SearchAbortException : Exception
    {
        public string SearchText { get; private set; }
        public SearchAbortException(string searchText, string exceptionMessage)
            : base(exceptionMessage)
        {
            SearchText = searchText;
        }
    }
}
