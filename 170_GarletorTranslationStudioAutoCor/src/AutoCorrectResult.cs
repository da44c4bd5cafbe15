namespace Garletor.TranslationStudio.AutoCorrect.Api
{
	/// <summary>
	/// Data class encapsulating information about the processed segment.
	/// </summary>
	public class AutoCorrectResult
	{
		/// <summary>
		/// Updated text.
		/// </summary>
		public string Text { get; private set;}

		/// <summary>
		/// Should cursor position be retained after update?
		/// </summary>
		public bool KeepCursorPosition { get; private set; }

		/// <summary>
		/// What is cursor distance from end of text at which cursor position should be kept after update?
		/// </summary>
		public int KeepCursorDistance { get; private set; }


		/// <summary>
		/// StartOffset and EndOffset bound the span of the text the update covers.
		/// </summary>
		public int StartOffset { get; private set; }

		public int EndOffset { get; private set; }

		/// <summary>
		/// Set only through this constructor, so a result is immutable once built.
		/// </summary>
		public AutoCorrectResult(string text, int startOffset, int endOffset, bool keepCursorPosition, int keepCursorDistance)
		{
			Text = text;
			StartOffset = startOffset;
			EndOffset = endOffset;
			// When true, KeepCursorDistance gives the cursor's distance from the end of text to
			// restore after the update.
			KeepCursorPosition = keepCursorPosition;
			KeepCursorDistance = keepCursorDistance;
		}
	}
}
