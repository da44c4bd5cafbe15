/*
 * Holds one step's outcome without change after construction. Either FinishedCheckingDocument is
 * true and Segment and SpellingError are null, or it carries the segment and the single error
 * found in it.
 */
namespace Garletor.TranslationStudio.Editor.SpellChecker
{
	internal class SpellCheckToNextErrorRangeResults
	{
		public SpellCheckToNextErrorRangeResults (bool finishedChecking, 
			Garletor.DesktopEditor.EditorApi.ISegmentContainerNode segment, 
			SpellingError spellingError)
		{
			FinishedCheckingDocument = finishedChecking;
			Segment = segment;
			SpellingError = spellingError;
		}

		public bool FinishedCheckingDocument { get; private set; }
		public Garletor.DesktopEditor.EditorApi.ISegmentContainerNode Segment { get; private set; }
		public SpellingError SpellingError { get; private set; }
	}
}
