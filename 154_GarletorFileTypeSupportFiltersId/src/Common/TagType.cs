namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
	/// <summary>
	/// The type of a paired tag.
	/// </summary>
	public enum TagType
   {
		/// <summary>
		/// Opens a paired inline tag and is closed later by InlineEnd.
		/// </summary>
		InlineStart,
		InlineEnd,
		InlinePlaceholder
	}
}
