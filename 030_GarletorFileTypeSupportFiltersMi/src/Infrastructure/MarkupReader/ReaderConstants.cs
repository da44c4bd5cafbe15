/*
 * Characters the markup reader compares its input against to split out tags, attributes, quoted
 * values, line breaks and processing instructions.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader
{
    internal static class ReaderConstants
    {
        public const char DoubleQuote = '"';
        public const char SingleQuote = '\'';
        public const char Cr = '\r';
        public const char Lf = '\n';
        public const char Tab = '\t';
        public const char StartTag = '<';
        public const char EndTag = '>';
        public const char Slash = '/';
        public const char EqualSign = '=';
        /// <summary>
        /// Only a single space; tab, carriage return and line feed have their own constants.
        /// </summary>
        public const char Whitespace = ' ';
        public const char QuestionMark = '?';
        public const char ExclamationMark = '!';
        /// <summary>
        /// Separates a namespace prefix from a local name.
        /// </summary>
        public const char Colon = ':';
    }
}
