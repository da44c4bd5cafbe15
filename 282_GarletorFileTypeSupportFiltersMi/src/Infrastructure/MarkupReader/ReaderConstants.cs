/*
 * Characters the markup reader recognizes: quote, carriage return, line feed, tab, tag brackets,
 * slash, equals sign, space, and the question mark that marks processing instructions.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader
{
	internal static class ReaderConstants
	{
        #region chars
        internal const char Quote = '"';
        internal const char Cr = '\r';
        internal const char Lf = '\n';
        internal const char Tab = '\t';
        internal const char StartTag = '<';
        internal const char EndTag = '>';
        internal const char Slash = '/';
        internal const char EqualSign = '=';
        internal const char Whitespace = ' ';
        internal const char QuestionMark = '?';
        #endregion
	}
}
