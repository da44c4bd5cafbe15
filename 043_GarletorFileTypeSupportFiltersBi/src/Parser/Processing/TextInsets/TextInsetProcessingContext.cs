/*
 * Counts open text insets so nested insets are tracked; IsInsideTextInset is true while at least
 * one remains open.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.TextInsets
{
	internal class TextInsetProcessingContext
	{
		private int _openedTextInsets;

		public bool IsInsideTextInset()
		{
			return _openedTextInsets > 0;
		}

		public void IncrementOpenedTextInsets()
		{
			_openedTextInsets++;
		}

		public void DecrementOpenedTextInsets()
		{
			_openedTextInsets--;
		}
	}
}
