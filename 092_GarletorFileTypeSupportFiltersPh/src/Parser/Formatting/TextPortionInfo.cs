/*
 * Pairs a text portion's style with its text and index. A clone copies the style and index but
 * leaves Text empty.
 */
namespace Garletor.FileTypeSupport.Filters.Photoshop.Parser.Formatting
{
	internal class TextPortionInfo
	{
		public TextPortionStyle? Style { get; set; }
		public string Text { get; set; } = string.Empty;
		public int Index { get; set; }

		public TextPortionInfo CloneTextPortion() =>
			new TextPortionInfo
			{
				Style = Style,
				Index = Index
			};

		public TextPortionInfo Union(TextPortionInfo other)
		{
			Style = Style.Union(other.Style, false);
			Index = other.Index;

			return this;
		}
	}
}
