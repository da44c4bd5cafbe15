#region Using Directives

using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages
{
	#region FieldPlaceholderFound

	/// <summary>
	/// Message passed containing the original Placeholder.
	/// Provides several utility functions and properties based on tag properties metadata.
	/// </summary>
	class FieldPlaceholderFound : IFieldPlaceholderFound, IMessage
	{
		public FieldPlaceholderFound(IPlaceholderTag tag)
		{
			Tag = tag;
		}

		/// <summary>
		/// Access to the Placeholder tag.
		/// </summary>
		public IPlaceholderTag Tag { get; private set; }

		/// <summary>
		/// Determines if the tag is a complex field.
		/// </summary>
		public bool IsComplexField
		{
			// The presence of the start section key alone marks a complex field, whatever its
			// value.
			get { return Tag.TagProperties.MetaDataContainsKey("ComplexFieldStartSection"); }
		}

		/// <summary>
		/// Determines if the tag is a simple field.
		/// </summary>
		public bool IsSimpleField
		{
			get { return Tag.TagProperties.MetaDataContainsKey("SimpleFieldStartTag"); }
		}

		/// <summary>
		/// Determines if the field has translatable instruction text.
		/// </summary>
		public bool HasTranslatableInstruction()
		{
			// Compares against "True" exactly, so a missing key or any other casing gives false.
			return Tag.TagProperties.GetMetaData("FieldHasInstructionTranslatable") == bool.TrueString;
		}

		/// <summary>
		/// Determines if the field has non translatable instruction text.
		/// </summary>
		public bool HasNonTranslatableTypeSection()
		{
			return Tag.TagProperties.GetMetaData("HasNonTranslatableTypeSection") == bool.TrueString;
		}

		/// <summary>
		/// Access to the field type.
		/// </summary>
		public string FieldName
		{
			get { return Tag.TagProperties.GetMetaData("FieldType"); }
		}

		/// <summary>
		/// Access to the start section.
		/// </summary>
		public virtual string StartSection { get; set; }

		/// <summary>
		/// Access to the field content section.
		/// </summary>
		public virtual string ContentSection { get; set; }

		/// <summary>
		/// Determines if the field content spans multiple paragraphs.
		/// </summary>
		public virtual bool IsOnMultipleParagraphs
		{
			// Looks for "<w:p " with a trailing space, so a bare "<w:p>" start tag is not counted.
			get { return EntireContent.Contains(string.Format("<{0} ", "w:p")); }
		}
		/// <summary>
		/// Access to the instruction text.
		/// </summary>
		public virtual string InstructionText
		{
			// The base class has no instruction text; the complex and simple field messages
			// override this.
			get { return string.Empty; }
		}

		/// <summary>
		/// Access to the tag id.
		/// </summary>
		public virtual string TagId
		{
			// Falls back to the tag's own id when no first field id was stored, so a field that is
			// not split always maps to itself.
			get
			{
				// return just the first field tag id for the field because the entire instruction text is stored in the first field tag.
				// the instruction text can be spanned over multiple fields. If this marker is not checked, the proper tag metadata values
				// may not be retrieved from the class that stores the tags metadata (TagMetadataHandlerProcessor class)!
				if (!Tag.TagProperties.MetaDataContainsKey("FieldTagId"))
					return Tag.TagProperties.TagId.Id;

				// return the first field id so when the actual file will be written the updated instruction text will be added just once!
				return Tag.TagProperties.GetMetaData("FieldTagId");
			}
		}
		/// <summary>
		/// Determines if the field was modified
		/// </summary>
		public bool IsDirty { get; set; }

		/// <summary>
		/// Access to the entire field content.
		/// </summary>
		private string EntireContent
		{
			// With null sections this is still a string, since string.Format writes null as empty.
			get { return string.Format("{0}{1}", StartSection, ContentSection); }
		}
	}
	#endregion
}
