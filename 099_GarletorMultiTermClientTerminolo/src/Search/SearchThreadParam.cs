/*
 * Groups the hits array, search info, termbase search parameters and a public Pos field into one
 * object.
 */
namespace Garletor.MultiTerm.Client.TerminologySearch.Search
{
    internal class SearchThreadParam
    {
        internal ITermRecognitionHit[] TermRecognitionHits { get; set; }
        internal ISearchInfo SearchInfo { get; set; }
        internal TermbaseSearchParams TermbaseSearchParams { get; set; }
        
        internal int Pos;
    }
}
