/*
 * Steps through a document one spelling error at a time. It caches the latest segment that has
 * errors and keeps an index into that segment's error list. It returns those errors in order
 * before asking SpellCheckToNextErrorSegmentLogic to move the shared segment iterator to the next
 * segment with errors.
 */
namespace Garletor.TranslationStudio.Editor.SpellChecker
{
	internal class SpellCheckToNextErrorRangeLogic
	{
		private readonly SpellCheckToNextErrorSegmentLogic _nextErrorSegmentLogic;
		private SpellCheckToNextErrorSegmentResults _currentSegmentResults;
		/// <summary>
		/// Position in _currentSegmentResults.SpellingErrors of the error to return next; the
		/// post-increment on each return advances it.
		/// </summary>
		private int _nextErrorIndex;



		public SpellCheckToNextErrorRangeLogic
			(Garletor.TranslationStudio.Api.Editor.ITranslatableDocument activeDocument, 
			Garletor.TranslationStudio.Api.Editor.ISegmentIterator segmentIterator,
			Microsoft.Extensions.Logging.ILoggerFactory loggerFactory)
		{
			_nextErrorSegmentLogic = new SpellCheckToNextErrorSegmentLogic (activeDocument, segmentIterator, loggerFactory);
		}

		public SpellCheckToNextErrorRangeResults Execute ()
		{
			return Execute (false);
		}

		/// <summary>
		/// Passing true skips any errors still cached for the segment and checks the current
		/// segment again without moving the iterator.
		/// </summary>
		public SpellCheckToNextErrorRangeResults Execute (bool recheckCurrentSegment)
		{
			//	Currently have a segment with spellings errors - simple case
			if (!recheckCurrentSegment && 
				_currentSegmentResults != null && _nextErrorIndex < _currentSegmentResults.SpellingErrors.Count)
			{
				return new SpellCheckToNextErrorRangeResults 
					(false, 
					_currentSegmentResults.Segment, 
					_currentSegmentResults.SpellingErrors [_nextErrorIndex++]);
			}


			//	Need to find the next segment with a spelling error
			SpellCheckToNextErrorSegmentResults nextErrorSegmentResults 
				= _nextErrorSegmentLogic.Execute (recheckCurrentSegment);

			//	Reached the end of the file?
			if (nextErrorSegmentResults.FinishedCheckingDocument)
			{
				// The cached segment and index are left as they are, so a later call without
				// recheck can still return errors that remain in the cache.
				return new SpellCheckToNextErrorRangeResults (true, null, null);
			}

			//	Found a new segment with a spelling error
			_currentSegmentResults = nextErrorSegmentResults;
			// For a segment with two errors, this call returns error 0 and leaves the index at 1.
			// The next call returns error 1 and leaves it at 2. On the call after that, 2 < 2
			// fails, so the search moves on.
			_nextErrorIndex = 0;
			return new SpellCheckToNextErrorRangeResults 
				(false, 
				_currentSegmentResults.Segment, 
				_currentSegmentResults.SpellingErrors [_nextErrorIndex++]);
		}

	}
}
