namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common
{
	/// <summary>
	/// Defines the types of tags/placeholders.
	/// </summary>
	/// <remarks>
	/// To be PerfectieXLIFF compliant a tag can be either inline or structure. 
	/// Based on the type of tag, it will mark the content with: GARLETOR:Character – the inline tags or GARLETOR:Paragraph – the structure tags.
	/// </remarks>
	public enum TagProperty
    {
		/// <summary>
		/// Defines inline tags, such as: bold, bookmark, italic, underline, subscript starting tag, non-breaking space, etc.
		/// </summary>
		Inline,

		/// <summary>
		/// Defines structure tags that may end a paragraph, such as: paragraph (breaking space) , section, table, list, object, headers, footers, comment, footnote, annotation, endnote, index entry, etc.
		/// </summary>
		Structure
	}
}
