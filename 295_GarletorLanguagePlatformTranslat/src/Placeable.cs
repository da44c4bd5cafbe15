namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// A placeable (a number, a tag...) of a segment pair, by the index of its token in the source and in
	/// the target.
	/// </summary>
	public class Placeable
	{
		public int SourceTokenIndex { get; set; }

		public int TargetTokenIndex { get; set; }

		public PlaceableType Type { get; set; }
	}
}
