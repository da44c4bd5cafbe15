/*
 * Carries the recognition hits, search info, termbase search parameters and a position index
 * together as one object; it holds data and has no behaviour.
 */
namespace Garletor.MultiTerm.Client.TerminologyProvider.Search
{
    public class SearchThreadParam
    {
        #region Compatibility code

        #region Public Properties

        public ITermRecognitionHit[] TermRecognitionHits { get; set; }

        public ISearchInfo SearchInfo { get; set; }

        public TermbaseSearchParams TermbaseSearchParams { get; set; }

        public int Pos;

        #endregion Public Properties

        #endregion Compatibility code
    }
}
