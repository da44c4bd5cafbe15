/*
 * Carries the result of one segment search: a segment with its spelling errors, or
 * FinishedCheckingDocument set once the iterator is exhausted. The incoming List is exposed as
 * IList, which lets callers index the errors in order.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
	internal class SpellCheckToNextErrorSegmentResults
	{
		public SpellCheckToNextErrorSegmentResults (Garletor.DesktopEditor.EditorApi.ISegmentContainerNode segment,
			bool finishedChecking, List<SpellingError> spellingErrors)
		{
			Segment = segment;
			FinishedCheckingDocument = finishedChecking;
			SpellingErrors = spellingErrors;
		}

		public bool FinishedCheckingDocument { get; private set; }
		public Garletor.DesktopEditor.EditorApi.ISegmentContainerNode Segment { get; private set; }
		public IList<SpellingError> SpellingErrors { get; private set; }
	}
}
