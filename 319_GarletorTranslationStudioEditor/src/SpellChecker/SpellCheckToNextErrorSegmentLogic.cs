/*
 * Moves a segment iterator forward to the next segment whose spelling check returns errors. Each
 * Execute builds a GetSpellingErrorsLogic over the document's current spell checker. It advances
 * the iterator unless it is told to recheck the current segment. It then checks segments until one
 * yields a non-null error list or the iterator runs out.
 */
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
	internal class SpellCheckToNextErrorSegmentLogic
	{
		private readonly Garletor.TranslationStudio.Api.Editor.ITranslatableDocument _activeDocument;
		private readonly Garletor.TranslationStudio.Api.Editor.ISegmentIterator _segmentIterator;
		private readonly Microsoft.Extensions.Logging.ILoggerFactory _loggerFactory;


		public SpellCheckToNextErrorSegmentLogic(
			Garletor.TranslationStudio.Api.Editor.ITranslatableDocument activeDocument, 
			Garletor.TranslationStudio.Api.Editor.ISegmentIterator segmentIterator,
			Microsoft.Extensions.Logging.ILoggerFactory loggerFactory)
		{
			_activeDocument = activeDocument ?? 
				throw new System.ArgumentNullException("activeDocument");
			_segmentIterator = segmentIterator ?? 
				throw new System.ArgumentNullException("segmentIterator");
			_loggerFactory = loggerFactory;
		}

		public SpellCheckToNextErrorSegmentResults Execute(bool recheckCurrentSegment)
		{
			Garletor.SpellChecking.Api.ISpellChecker spellChecker = _activeDocument.SpellChecker;
			GetSpellingErrorsLogic getSpellingErrors = new GetSpellingErrorsLogic (spellChecker, 
				_loggerFactory.CreateLogger<GetSpellingErrorsLogic>());

			Garletor.DesktopEditor.EditorApi.ISegmentContainerNode segment = null;
			System.Collections.Generic.List<SpellingError> spellingErrors = null;

			// Starting at true lets a recheck examine the iterator's current segment without
			// calling Next first.
			bool foundNextSegment = true;
			if (recheckCurrentSegment == false)
			{
				foundNextSegment = _segmentIterator.Next ();
			}

			while (foundNextSegment)
			{
				segment = _segmentIterator.CurrentSegment;

				//	Check the segment for spelling errors
				spellingErrors = getSpellingErrors.Execute (segment);

				//	Ignore segments without spelling errors
				if (spellingErrors == null)
				{
					// A null list means the segment has no errors, so the search moves on to the
					// next segment.
					foundNextSegment = _segmentIterator.Next ();
					continue;
				}

				//	Found a segment with spelling errors
				break;
			}

			// If the iterator ran out, finished is true and the error list is null. The segment is
			// the last one checked, or null when Next failed on the first call.
			SpellCheckToNextErrorSegmentResults nextErrorSegmentResults = 
				new SpellCheckToNextErrorSegmentResults 
				(segment, !foundNextSegment, spellingErrors);
			return nextErrorSegmentResults;
		}
	}
}
