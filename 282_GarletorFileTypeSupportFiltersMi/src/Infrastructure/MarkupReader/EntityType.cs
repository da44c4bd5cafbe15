using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader
{
	/// <summary>
	/// The possible types for an Entity.
	/// </summary>
	public enum EntityType
	{
		/// <summary>
		/// The type is a text.
		/// <example>"abcdefg"</example>
		/// </summary>
		Text,

		/// <summary>
		/// The type is a start tag.
		/// <example><apa></example>
		/// </summary>
		StartTag,

		/// <summary>
		/// The type is an end tag.
		/// <example></apa></example>
		/// </summary>
		EndTag,

		/// <summary>
		/// The type is an empty tag.
		/// <example><apa/></example>
		/// </summary>
		EmptyTag,

		/// <summary>
		/// The type is not known. Only used when the entity is invalid.
		/// </summary>
		None,

		/// <summary>
		/// The type is whitespace text.
		/// </summary>
		Whitespace,

		/// <summary>
		/// The type is a processing instruction.
		/// </summary>
		ProcessingInstruction,
	}
}
