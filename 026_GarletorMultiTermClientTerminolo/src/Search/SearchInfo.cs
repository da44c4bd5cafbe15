/*
 * Holds one termbase's search outcome: its context, whether hits were found, any error code and
 * message, and the positions for the next and previous page. MultitermSearch sets these positions
 * from the first and last hit and copies them into the termbase parameters. An EntryId of -1 means
 * that direction has nothing more to page, and MultitermSearch skips the provider call in that
 * case.
 */
using System;
using System.Runtime.InteropServices;
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyPrioviders;


namespace Garletor.MultiTerm.Client.TerminologyProvider.Search
{
    public class SearchInfo: ISearchInfo
    {
        

        public TermbaseContext TermbaseContext { get; set; }

        // info about the begining position while searching "next"
        private SearchPosStruct _startPosSearchNext;
        public SearchPosStruct StartPosSearchNext {
            get
            {
                return _startPosSearchNext;
            }
        }

        // info about the begining position while searching "previous"
        private SearchPosStruct _startPosSearchPrev;
        public SearchPosStruct StartPosSearchPrev {
            get
            {
                return _startPosSearchPrev;
            }
        }

        /// <summary>
        /// Set from the result count; GetParallelSearchPos only recomputes positions for termbases
        /// where this is true.
        /// </summary>
        public bool HitsFound { get; set; }
        public string ErrorMessage { get; set; }
        public int ErrorCode { get; set; }

        // kept in case of parallel search
        public SearchPosStruct _startPosSearchNextOrig;
        public SearchPosStruct _startPosSearchPrevOrig;

        public int SearchSpace { get; set; }

        public string StartPosSearchNextTerm { get; set; } // kept for save/restore search session
        public string StartPosSearchPrevTerm { get; set; } // kept for save/restore search session

        public int StartPosSearchNextEntryId { get; set; } // kept for save/restore search session
        public int StartPosSearchPrevEntryId { get; set; } // kept for save/restore search session


        public void SetSearchContext (TermbaseSearchParams tbParams )
        {
            TermbaseContext = tbParams.TermbaseContext;
        }

        public void SetComError(COMException ex)
        {
            // Keeps the COM error code; SetError uses -1 for every other exception.
            ErrorCode = ex.ErrorCode;
            ErrorMessage = ex.Message;
        }

        public void SetError(Exception ex)
        {
            ErrorCode = -1;
            ErrorMessage = ex.Message;
        }

        /// <summary>
        /// Resets the next position to entry 0 with an empty term.
        /// </summary>
        public void ResetNextPosition()
        {
            GetSearchPos(ref _startPosSearchNext, 0, String.Empty );
        }

        /// <summary>
        /// Resets the previous position to entry 0 with a fixed term string.
        /// </summary>
        public void ResetPrevPosition()
        {
            GetSearchPos(ref _startPosSearchPrev, 0, "ÿ");
        }

        /// <summary>
        /// Marks both directions as exhausted with entry id -1 and a null term.
        /// </summary>
        public void SetNoHitsFound()
        {
            GetSearchPos(ref _startPosSearchPrev, -1 , null );
            GetSearchPos(ref _startPosSearchNext, -1 , null );
        }

        /// <summary>
        /// Takes the position from the hit's entry id and text.
        /// </summary>
        public void SetNextPosition(ITermRecognitionHit ht)
        {
            GetSearchPos(ref _startPosSearchNext, ht.Id, ht.Text);
        }

        public void SetPrevPosition(ITermRecognitionHit ht)
        {
            GetSearchPos(ref _startPosSearchPrev, ht.Id, ht.Text);
        }

        /// <summary>
        /// Copies only EntryId and Term from the given position.
        /// </summary>
        public void SetNextPosition(SearchPosStruct pos)
        {
            _startPosSearchNext.EntryId = pos.EntryId;
            _startPosSearchNext.Term = pos.Term;
        }

        public void SetPrevPosition(SearchPosStruct pos )
        {
            _startPosSearchPrev.EntryId = pos.EntryId;
            _startPosSearchPrev.Term = pos.Term;
        }

        /// <summary>
        /// Writes through ref, so the changes land in the field that was passed in.
        /// </summary>
        private void GetSearchPos(ref SearchPosStruct pos, int entryId, string term)
        {
            pos.EntryId = entryId;
            pos.SetTerm(term);
        }

    }
}
