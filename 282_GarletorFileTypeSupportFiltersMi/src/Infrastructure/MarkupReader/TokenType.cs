namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader
{
	/// <summary>
	/// A enum defining the possible tokens that can be read using
	/// the MarkupReader.
	/// </summary>
	public enum TokenType
	{
		/// <summary>
		/// Type used when it is not known what type the token should have.
		/// </summary>
		Null,

		/// <summary>
		/// A start of tag.
		/// <example><foo></example>
		/// </summary>
		StartTagToken,

		/// <summary>
		/// A end of tag.
		/// <example></foo></example>
		/// </summary>
		EndTagToken,

		/// <summary>
		/// A start of a end tag.
		/// <example><\foo></example>
		/// </summary>
		StartOfEndTagToken,

		/// <summary>
		/// A end of a empty tag.
		/// <example><foo/></example>
		/// </summary>
		EndOfEmptyTagToken,

		/// <summary>
		/// A token of a tag.
		/// <example><foo></example>
		/// </summary>
		TagToken,

		/// <summary>
		/// A token of whitespace. Either in text content or inside a tag.
		/// </summary>
		WhitespaceToken,

		/// <summary>
		/// A token of a attribute name.
		/// <example><foo b)</example>
		/// </summary>
		AttributeToken,

		/// <summary>
		/// A token of a equal symbol (&#61;).
		/// <example><foo a&#61;></example>
		/// </summary>
		EqualSymbolToken,

		/// <summary>
		/// A token of a carriage return (&#0D;).
		/// </summary>
		CarriageReturnToken,

		/// <summary>
		/// A token of a line feed (&#0A;).
		/// </summary>
		LineFeedToken,

		/// <summary>
		/// A token of a quote symbol (&#22;).
		/// <example><foo apa&#61;"></example>
		/// </summary>
		QuoteToken,

		/// <summary>
		/// A token of a attribute value.
		/// <example><foo apa&#61;"bar"></example>
		/// </summary>
		AttributeValueToken,

		/// <summary>
		/// A token of a text.
		/// <example>abcfdsghj</example>
		/// </summary>
		TextToken,

        /// <summary>
        /// A token of a processing instruction
        /// <example><?apa></example>
        /// </summary>
	    ProcessingInstructionToken,

        /// <summary>
        /// A token of a processing instruction content
        /// <example><?apa bepa cepa?></example>
        /// </summary>
	    ProcessingInstructionContentToken,

		/// <summary>
		/// A token of a tab.
		/// </summary>
		TabToken,
	}
}
