namespace Garletor.FileTypeSupport.Filters.Inx.Entities
{
	/// <summary>
	/// Classifies each parsed tag, which decides whether it is extracted as text, kept as an inline
	/// tag or left in the structure.
	/// </summary>
	public enum TagType
	{
		/// <summary>
		/// The tag is inside paragraph surround by tags and is eligibile for translation
		/// </summary>
		Text,
		/// <summary>
		/// The tag is inside paragraph, surround by tags, but is not eligible for translation (placeholder, inline tag)
		/// </summary>
		InLineTag,
		/// <summary>
		/// The tag is not in one of the paragraph that should be part of translation unit
		/// (i.e. part of checkin / checkout process
		/// </summary>
		StructureTag,
		/// <summary>
		/// The tag is start of the tag pair, but not eligible for translation (i.e. aid tag)
		/// </summary>
		TagPairStart,
		/// <summary>
		/// The tag is end of the tag pair, but not eligible for translation (i.e. aid tag)
		/// </summary>
		TagPairEnd,
		/// <summary>
		/// ContextInfo tag. &lt;pcnt&gt; tag containg the custom text entered by the user to facilitate translations 
		/// </summary>
		ContextInfo
	}
}
