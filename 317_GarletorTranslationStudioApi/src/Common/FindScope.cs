namespace Garletor.TranslationStudio.Api.Common
{
	/// <summary>
	/// Range limits a search to a content range, Document covers the whole document.
	/// </summary>
	public enum FindScope
	{
		Range, 
		Document,
		// The names the find and replace dialog (318) gives them: the current segment's range, or all segments.
		CurrentSegment = Range,
		AllSegments = Document
	}
}
