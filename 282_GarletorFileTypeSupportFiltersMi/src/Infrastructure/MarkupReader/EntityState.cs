
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader
{
	/// <summary>
	/// Enumeration of the different states while reading a entity using ReadTo.
	/// </summary>
	public enum EntityState
	{
		/// <summary>
		/// Initial state, the start of a entity.
		/// </summary>
		Begin,

		/// <summary>
		/// A tag is being parsed.
		/// </summary>
		Tag,

		/// <summary>
		/// Waiting for a start tag or empty tag to show up.
		/// </summary>
		StartTagOrEmptyTag,

		/// <summary>
		/// Waiting for a potential empty tag to show up.
		/// </summary>
		EmptyTagCandidate,

		/// <summary>
		/// Either a whitespace token or a normal text.
		/// </summary>
		WhitespaceOrText,

		/// <summary>
		/// The end of a text (in a big chunk of text).
		/// </summary>
		TextEnd,

		/// <summary>
		/// The end of a tag.
		/// </summary>
		TagEnd,
	}
}
