using System;
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Core.Common.Search
{
    /// <summary>
    /// Outcome of a search on one termbase, as the multi-termbase search hands it back beside the merged hits:
    /// the termbase and indexes it ran on, where the next and the previous page start, and the error, if any.
    /// </summary>
    public class SearchInfo : ISearchInfo
    {
        #region ISearchInfo Members

        public string TermbaseName { get; set; }

        public string SourceIndex { get; set; }

        public string SourceLocale { get; set; }

        public string TargetIndex { get; set; }

        public string TargetLocale { get; set; }

        private SearchPosStruct _startPosSearchNext;

        /// <summary>
        /// Writes are ignored (the setter is there for the serializer): use SetNextPosition or the
        /// StartPosSearchNextTerm and StartPosSearchNextEntryId properties.
        /// </summary>
        public SearchPosStruct StartPosSearchNext
        {
            get { return _startPosSearchNext; }
            set { }
        }

        private SearchPosStruct _startPosSearchPrev;

        public SearchPosStruct StartPosSearchPrev
        {
            get { return _startPosSearchPrev; }
            set { }
        }

        public bool HitsFound { get; set; }

        /// <summary>
        /// 0 when the search went well, the HRESULT of a COM failure, -1 for any other failure.
        /// </summary>
        public int ErrorCode { get; set; }

        public int SearchSpace { get; set; }

        public string ErrorMessage { get; set; } = "";

        #endregion

        /// <summary>
        /// The encoded form that SearchPosStruct.SetTerm writes, not the plain term.
        /// </summary>
        public string StartPosSearchNextTerm
        {
            get { return _startPosSearchNext.Term; }
            set { _startPosSearchNext.Term = value; }
        }

        public string StartPosSearchPrevTerm
        {
            get { return _startPosSearchPrev.Term; }
            set { _startPosSearchPrev.Term = value; }
        }

        public int StartPosSearchNextEntryId
        {
            get { return _startPosSearchNext.EntryId; }
            set { _startPosSearchNext.EntryId = value; }
        }

        public int StartPosSearchPrevEntryId
        {
            get { return _startPosSearchPrev.EntryId; }
            set { _startPosSearchPrev.EntryId = value; }
        }

        /// <summary>
        /// Copies the termbase and its indexes; positions and error state stay as they are.
        /// </summary>
        public void SetSearchContext(ITermbaseSearchParams tbParams)
        {
            TermbaseName = tbParams.TermbaseName;
            SourceIndex = tbParams.SourceIndex;
            SourceLocale = tbParams.SourceLocale;
            TargetIndex = tbParams.TargetIndex;
            TargetLocale = tbParams.TargetLocale;
        }

        public void SetComError(COMException ex)
        {
            ErrorCode = ex.ErrorCode;
            ErrorMessage = ex.Message;
        }

        public void SetError(Exception ex)
        {
            ErrorCode = -1;
            ErrorMessage = ex.Message;
        }

        /// <summary>
        /// Entry -1 in both directions: there is no page to go to.
        /// </summary>
        public void SetNoHitsFound()
        {
            SetSearchPos(ref _startPosSearchPrev, -1, null);
            SetSearchPos(ref _startPosSearchNext, -1, null);
        }

        public void SetNextPosition(IHitTerm ht)
        {
            SetSearchPos(ref _startPosSearchNext, ht.EntryId, ht.Term);
        }

        public void SetPrevPosition(IHitTerm ht)
        {
            SetSearchPos(ref _startPosSearchPrev, ht.EntryId, ht.Term);
        }

        private static void SetSearchPos(ref SearchPosStruct pos, int entryId, string term)
        {
            pos.EntryId = entryId;
            pos.SetTerm(term);
        }
    }
}
