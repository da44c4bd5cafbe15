namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// Keeps texts shown in grid cells short enough for the cells to draw them.
	/// </summary>
	public static class StringTruncationUtil
	{
		/// <summary>The longest text a cell shows; the drawing of longer texts fails or takes too long.</summary>
		public const int MaximumDisplayableLength = 4096;

		/// <summary>The text, cut at <see cref="MaximumDisplayableLength"/> characters with an ellipsis when longer.</summary>
		public static string EnsureDisplayable(string text)
		{
			if (text == null || text.Length <= MaximumDisplayableLength)
			{
				return text;
			}

			return text.Substring(0, MaximumDisplayableLength) + "\u2026";
		}
	}
}
