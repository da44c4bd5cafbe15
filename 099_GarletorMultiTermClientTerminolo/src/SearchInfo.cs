/*
 * Holds the state of a paged terminology search: the termbase context, the positions where the
 * next and previous searches start, whether hits were found, and the last error. Each position is
 * an entry id plus a term. The reset, hit-based and no-hit methods all write a position through
 * GetSearchPos. The overloads that take a position instead copy both fields directly.
 */
using System;
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Client.TerminologySearch
{
	class SearchInfo : ISearchInfo
	{					
		public TermbaseContext TermbaseContext { get; set; }

        /// <summary>
        /// This backing field is written in place through ref by GetSearchPos, while the property
        /// only exposes it for reading.
        /// </summary>
        private SearchPosStruct _startPosSearchNext;
        public SearchPosStruct StartPosSearchNext
        {
            get { return _startPosSearchNext; }
        }
        private SearchPosStruct _startPosSearchPrev;
        public SearchPosStruct StartPosSearchPrev
        {
            get { return _startPosSearchPrev; }
        }
        public bool HitsFound { get; set; }
        public string ErrorMessage { get; set; }
        public int ErrorCode { get; set; }
        public int SearchSpace { get; set; }
        public string StartPosSearchNextTerm { get; set; }
        public string StartPosSearchPrevTerm { get; set; }
        public int StartPosSearchNextEntryId { get; set; }
        public int StartPosSearchPrevEntryId { get; set; }

        /// <summary>
        /// Only the termbase context is taken from the parameters, and every other setting in
        /// tbParams is ignored here.
        /// </summary>
        public void SetSearchContext(TermbaseSearchParams tbParams)
        {
            TermbaseContext = tbParams.TermbaseContext;
        }

		public SearchPosStruct _startPosSearchNextOrig;
		public SearchPosStruct _startPosSearchPrevOrig;
		
				
		/// <summary>
		/// Keeps the exception's HRESULT as ErrorCode, so COM failures keep their own code, unlike
		/// SetError, which always records -1.
		/// </summary>
		public void SetComError(COMException ex)
		{		
			ErrorCode = ex.ErrorCode;
			ErrorMessage = ex.Message;
		}

		public void SetError(System.Exception ex)
		{		
			ErrorCode = -1;
			ErrorMessage = ex.Message;
		}

		/// <summary>
		/// Rewinds the forward position to entry 0 with an empty term.
		/// </summary>
		public void ResetNextPosition()
		{	
			GetSearchPos(ref _startPosSearchNext,0,"");			
		}
		
		/// <summary>
		/// Rewinds the backward position to entry 0, with its term seeded with the literal "ÿ"
		/// rather than the empty string used for the forward position.
		/// </summary>
		public void ResetPrevPosition()
		{		
            GetSearchPos(ref _startPosSearchPrev,0,"ÿ");			
		}

		/// <summary>
		/// Marks both directions with entry id -1 and passes a null term to SetTerm.
		/// </summary>
		public void SetNoHitsFound()
		{
            GetSearchPos(ref _startPosSearchPrev, -1, null);
            GetSearchPos(ref _startPosSearchNext, -1, null);		
		}
				
		/// <summary>
		/// The next search continues from this hit: its Id becomes the entry id and its Text
		/// becomes the term.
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
        /// Copies the entry id and term straight into the field without calling SetTerm, unlike the
        /// hit-based overload.
        /// </summary>
        public void SetNextPosition(SearchPosStruct pos)
        {
            _startPosSearchNext.EntryId = pos.EntryId;
            _startPosSearchNext.Term = pos.Term;
        }

        public void SetPrevPosition(SearchPosStruct pos)
        {
            _startPosSearchPrev.EntryId = pos.EntryId;
            _startPosSearchPrev.Term = pos.Term;
        }

        /// <summary>
        /// This single writer serves both position fields; because the field is passed by ref, the
        /// caller's chosen position is updated in place.
        /// </summary>
        private void GetSearchPos(ref SearchPosStruct pos, int entryId, string term)
        {		
			pos.EntryId = entryId;
			pos.SetTerm(term);
		}



       
	}

    /// <summary>
    /// Defines context in which terminology search is done: termbase and language indexes.
    /// </summary>
    public class TermbaseContext
    {
        /// <summary>
        /// Gets or sets the termbase.
        /// </summary>
        /// <value>
        /// The termbase.
        /// </value>
        public Terminology.TerminologyProvider.Core.ITerminologyProvider Termbase { get; set; }

        /// <summary>
        /// Gets or sets the index of the source.
        /// </summary>
        /// <value>
        /// The index of the source.
        /// </value>
        public Terminology.TerminologyProvider.Core.ILanguage SourceIndex { get; set; }

        /// <summary>
        /// Gets or sets the index of the target.
        /// </summary>
        /// <value>
        /// The index of the target.
        /// </value>
        public Terminology.TerminologyProvider.Core.ILanguage TargetIndex { get; set; }
    }
}
