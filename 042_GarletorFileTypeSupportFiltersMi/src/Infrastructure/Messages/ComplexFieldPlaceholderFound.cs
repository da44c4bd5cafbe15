#region Using Directives

using Garletor.FileTypeSupport.Framework.BilingualApi;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages
{
	#region ComplexFieldPlaceholderFound

	/// <summary>
	/// Message that a complex field was located and processed into a list of Unit.
	/// </summary>
	class ComplexFieldPlaceholderFound : FieldPlaceholderFound
	{
		/// <summary>
		/// Missing section metadata becomes an empty string, so IsOnMultipleParagraphs can
		/// concatenate without null checks.
		/// </summary>
		public ComplexFieldPlaceholderFound(IPlaceholderTag tag)
			: base(tag)
		{
			StartSection = Tag.TagProperties.GetMetaData("ComplexFieldStartSection") ?? string.Empty;
			// The content section is read from the end section key, which spans from the field
			// separator to the field end.
			ContentSection = Tag.TagProperties.GetMetaData("ComplexFieldEndSection") ?? string.Empty;
		}

		/// <summary>
		/// Section of the entire complex field from the field begin markup tag to the instruction text.
		/// </summary>
		public override string StartSection { get; set; }

		/// <summary>
		/// Section of the entire complex field from the field separate markup tag to the field end markup tag.
		/// </summary>
		public override string ContentSection { get; set; }

		/// <summary>
		/// Instruction text.
		/// </summary>
		public override string InstructionText
		{
			get { return Tag.TagProperties.GetMetaData("ComplexFieldInstructionText"); }
		}

		/// <summary>
		/// Null when no updated instruction text has been stored for this tag.
		/// </summary>
		public string UpdatedInstructionText
		{
			get { return Tag.TagProperties.GetMetaData("UpdatedComplexFieldInstructionText"); }
		}
	}
	#endregion
}
