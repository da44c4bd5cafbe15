/*
 * Wraps a placeholder tag whose simple-field markup is kept in tag metadata. The constructor
 * copies the start tag and content into the base sections, and the instruction text is read from
 * the tag each time it is requested.
 */
#region Using Directives

using Garletor.FileTypeSupport.Framework.BilingualApi;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages
{
	#region SimpleFieldPlaceholderFound

	class SimpleFieldPlaceholderFound : FieldPlaceholderFound
	{
		public SimpleFieldPlaceholderFound(IPlaceholderTag tag) : base(tag)
		{
			// Null-coalescing keeps both sections non-null when the tag lacks that metadata.
			StartSection = Tag.TagProperties.GetMetaData("SimpleFieldStartTag") ?? string.Empty;
			ContentSection = Tag.TagProperties.GetMetaData("SimpleFieldContent") ?? string.Empty;
		}

		/// <summary>
		/// Start tag section of the simple field.
		/// </summary>
		public override string StartSection { get; set; }

		/// <summary>
		/// Content section of the simple field.
		/// </summary>
		public override string ContentSection { get; set; }

		public override string InstructionText
		{
			get { return Tag.TagProperties.GetMetaData("SimpleFieldInstructionText"); }
		}
	}
	#endregion
}
