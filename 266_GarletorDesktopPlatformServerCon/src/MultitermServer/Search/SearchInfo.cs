using System;
using System.Runtime.InteropServices;
using Garletor.Platform.Interfaces.MTSearch;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.Search
{
    /// <summary>
    /// Holds per-search state: context, paging positions in both directions, and error details.
    /// </summary>
    public class SearchInfo : ISearchInfo
    {
        #region ISearchInfo Members

        // Set by IMultitermConn.SetSearchContext
        public string TermbaseName { get; set; }

        /// <summary>
        /// no ID for servertb, BCP47 ID for localTb
        /// </summary>
        public string SourceIndex { get; set; }

        /// <summary>
        /// no ID for servertb, LCID for localTb
        /// </summary>
        public string SourceLocale { get; set; }

        /// <summary>
        /// no ID for servertb, BCP47 ID for localTb
        /// </summary>
        public string TargetIndex { get; set; }

        /// <summary>
        /// no ID for servertb, LCID for localTb
        /// </summary>
        public string TargetLocale { get; set; }

        /// <summary>
        /// The search position of the last term of the last found 'next' page
        /// </summary>
        private SearchPosStruct _startPosSearchNext;

        /// <summary>
        /// Writes are ignored. Use SetNextPosition or the Term/EntryId properties below.
        /// </summary>
        public SearchPosStruct StartPosSearchNext
        {
            get => _startPosSearchNext;
            set { }
        }

        private SearchPosStruct _startPosSearchPrev;

        public SearchPosStruct StartPosSearchPrev
        {
            get => _startPosSearchPrev;
            set { }
        }

        /// <summary>
        /// Indicates whether any hits were found in the last search.
        /// </summary>
        public bool HitsFound { get; set; }

        /// <summary>
        /// Error code if some error occured during the current search
        /// </summary>
        public int ErrorCode { get; set; } = 0;

        /// <summary>
        /// Size of search space in last search operation
        /// </summary>
        public int SearchSpace { get; set; } = 0;

        /// <summary>
        /// Error message if some error occured during the current search
        /// </summary>
        public string ErrorMessage { get; set; } = "";
        #endregion

        /// <summary>
        /// Exposes the comma-encoded form from SearchPosStruct.SetTerm, not the plain term.
        /// </summary>
        public string StartPosSearchNextTerm
        {
            get => _startPosSearchNext.Term;
            set => _startPosSearchNext.Term = value;
        }

        public string StartPosSearchPrevTerm
        {
            get => _startPosSearchPrev.Term;
            set => _startPosSearchPrev.Term = value;
        }

        public int StartPosSearchNextEntryId
        {
            get => _startPosSearchNext.EntryId;
            set => _startPosSearchNext.EntryId = value;
        }

        public int StartPosSearchPrevEntryId
        {
            get => _startPosSearchPrev.EntryId;
            set => _startPosSearchPrev.EntryId = value;
        }

        // Used to initiate a search
        public SearchPosStruct _startPosSearchNextOrig;
        public SearchPosStruct _startPosSearchPrevOrig;

        /// <summary>
        /// Copies only the context fields. The positions and error state stay as they are.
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
            // Keeps the HRESULT from the COM exception.
            ErrorCode = ex.ErrorCode;
            ErrorMessage = ex.Message;
        }

        public void SetError(Exception ex)
        {
            // -1 marks a non-COM failure. 0 means no error.
            ErrorCode = -1;
            ErrorMessage = ex.Message;
        }

        public void ResetNextPosition()
        {
            // Start of the forward range: EntryId 0 and an empty term, which GetTerm reads as
            // null.
            GetSearchPos(ref _startPosSearchNext, 0, "");
        }

        public void ResetPrevPosition()
        {
            // Start of the backward range: EntryId 0 and "ÿ", stored as "255".
            GetSearchPos(ref _startPosSearchPrev, 0, "ÿ");
        }

        public void SetNoHitsFound()
        {
            // Both directions get EntryId -1 and a null Term.
            GetSearchPos(ref _startPosSearchPrev, -1, null);
            GetSearchPos(ref _startPosSearchNext, -1, null);
        }

        public void SetNextPosition(HitTerm ht)
        {
            // The term is encoded again via SetTerm.
            GetSearchPos(ref _startPosSearchNext, ht.EntryId, ht.Term);
        }
        public void SetPrevPosition(HitTerm ht)
        {
            GetSearchPos(ref _startPosSearchPrev, ht.EntryId, ht.Term);
        }
        public void SetNextPosition(SearchPosStruct pos)
        {
            // Copied as is. pos.Term must already be in the encoded form.
            _startPosSearchNext.EntryId = pos.EntryId;
            _startPosSearchNext.Term = pos.Term;
        }

        public void SetPrevPosition(SearchPosStruct pos)
        {
            _startPosSearchPrev.EntryId = pos.EntryId;
            _startPosSearchPrev.Term = pos.Term;
        }

        /// <summary>
        /// The ref parameter is needed because the position is a struct field. Without it only a
        /// copy would change.
        /// </summary>
        private void GetSearchPos(ref SearchPosStruct pos, int entryId, string term)
        {
            pos.EntryId = entryId;
            pos.SetTerm(term);
        }
    }
}
