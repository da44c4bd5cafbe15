namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader
{
	/// <summary>
	/// Enumeration of the different states a token can be in when being read
	/// using a MarkupReader.
	/// </summary>
	public enum TokenState
	{
		/// <summary>
		/// Initial state.
		/// </summary>
		Begin,

		/// <summary>
		/// A start of tag has been encountered.
		/// <example><foo</example>
		/// </summary>
		StartOfTag,

		/// <summary>
		/// End of an empty tag has been encountered.
		/// <example><apa /></example>
		/// </summary>
		EndOfEmptyTag,

        /// <summary>
        /// End of a processing instruction tag has been encountered.
        /// <example><?apa....?></example>
        /// </summary>
	    EndOfProcessingTag,

		/// <summary>
		/// Is reading text.
		/// </summary>
		Text,

		/// <summary>
		/// Is reading whitespace.
		/// </summary>
		Whitespace,

		/// <summary>
		/// Is reading whitespace inside a tag. This means whitespaces in between
		/// names, values and other stuff.
		/// <exmaple><echo foo = "bar" /></example>
		/// </summary>
		WhitespaceInTag,

		/// <summary>
		/// Is reading a name of a tag.
		/// <example><foo</example>
		/// </summary>
		TagName,

        /// <summary>
        /// Is reading a name of a processing tag.
        /// <example><?foo</example>
        /// </summary>
	    ProcessingTagName,

		/// <summary>
		/// Is reading the contents in a tag.
		/// <example><a:apa</example>
		/// </summary>
		TagContent,

        /// <summary>
        /// Is reading the contents in a processing tag.
        /// <example><?a:apa</example>
        /// </summary>
	    ProcessingTagContent,

		/// <summary>
		/// Is reading a name of a attribute.
		/// <example><a b)</example>
		/// </summary>
		Attribute,

		/// <summary>
		/// Is reading a value of a attribute.
		/// <example><a b = "c"</example>
		/// </summary>
		AttributeValue,
	}
}
