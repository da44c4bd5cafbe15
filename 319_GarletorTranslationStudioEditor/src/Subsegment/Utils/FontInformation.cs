namespace Garletor.TranslationStudio.Editor.Subsegment.Utils
{
	/// <summary>
	/// The fonts the subsegment matches window shows the source and target text in: the editor's source and target
	/// fonts, at the window's own sizes (in pixels).
	/// </summary>
	public class FontInformation
	{
		public string SourceFontName { get; set; }

		public string TargetFontName { get; set; }

		public double SourceFontSize { get; set; }

		public double TargetFontSize { get; set; }
	}
}
