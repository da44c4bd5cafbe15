namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader
{
    /// <summary>
    /// Types of tokens.
    /// </summary>
    public enum TokenType
    {
        /// <summary>
        /// unknown token
        /// </summary>
        Null,
        /// <summary>
        /// Start tag, such as &lt;tag&gt;
        /// </summary>
        StartTagToken,
        /// <summary>
        /// End tag, such as &lt;/tag&gt;
        /// </summary>
        EndTagToken,
        /// <summary>
        /// start of end tag &lt;/.
        /// </summary>
        StartOfEndTagToken,
        /// <summary>
        ///  end of empty tag, such as /&gt;.
        /// </summary>
        EndOfEmptyTagToken,
        /// <summary>
        /// tag name.
        /// </summary>
        TagToken,
        /// <summary>
        /// whitespace.
        /// </summary>
        WhitespaceToken,
        /// <summary>
        /// attribute name
        /// </summary>
        AttributeToken,
        /// <summary>
        /// '=' symbol
        /// </summary>
        EqualSymbolToken,
        /// <summary>
        /// carriage return (&#13;)
        /// </summary>
        CarriageReturnToken,
        /// <summary>
        /// linefeed (&#10;)
        /// </summary>
        LineFeedToken,
        /// <summary>
        /// quote (')
        /// </summary>
        SingleQuoteToken,
        /// <summary>
        /// quote (&quot;)
        /// </summary>
        QuoteToken,
        /// <summary>
        /// token that represents value of attribute
        /// </summary>
        AttributeValueToken,
        /// <summary>
        /// token that represents text
        /// </summary>
        TextToken,
        /// <summary>
        /// token that represents processing instruction.
        /// </summary>
        ProcessingInstructionToken,
        /// <summary>
        /// token that represents content portion of processing instruction.
        /// </summary>
        ProcessingInstructionContentToken,
        /// <summary>
        /// tab character.
        /// </summary>
        TabToken
    }
}
