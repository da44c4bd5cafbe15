using System;
using System.Linq;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Yaml.Writer
{
    /// <summary>
    /// One instance owns one StringBuilder, so calls on it must not overlap; each method clears the
    /// builder before returning.
    /// </summary>
    internal class ScalarStylesHelper
    {
        readonly string _lineBreakType;
        readonly StringBuilder _builder;

        public ScalarStylesHelper(string lineBreakType)
        {
            _lineBreakType = lineBreakType;
            _builder = new StringBuilder();
        }

        public string GetTargetForDoubleQuotedScalar(string text)
        {
            _builder.Append('"');

            // Every line break becomes an escape, so the result always fits on a single line.
            foreach (var character in text)
            {
                switch (character)
                {
                    case '\n': _builder.Append("\\n"); break;
                    case '\r': _builder.Append("\\r"); break;
                    case '\"': _builder.Append("\\\""); break;
                    case '\\': _builder.Append("\\\\"); break;

                    default:

                        if (IsPrintable(character))
                        {
                            _builder.Append(character);
                        }
                        else
                        {
                            // hexadecimal escape sequences - \x{TwoHexDigits}
                            // See http://www.yaml.org/spec/1.2/spec.html#id2770814
                            _builder.Append($"\\x{Convert.ToInt16(character):X2}");
                        }

                        break;
                }
            }

            _builder.Append('"');

            var targetString = _builder.ToString();
            _builder.Clear();
            return targetString;
        }

        public string GetTargetForPlainScalar(string text)
        {
            // the parser should never send a plain scalar with leading or trailing whitespace
            // trailing or leading whitespace is handled with the bilingual processors
            if (text.Length == 0 ||
                text.Trim() != text ||
                text.Any(c => c == '\n' || c == '\r' || c == '[' || c == ']' || c == '{' || c == '}' || c == ',' || !IsPrintable(c)) ||
                text.Contains(": ") ||
                text.Contains("- ") ||
                text.Contains("? ") ||
                text.Contains(" #") ||
                text.EndsWith(":") ||
                "#&*!|>'\"%@`".IndexOf(text[0]) >= 0)
            {
                // fall back to double quoted scalar
                return GetTargetForDoubleQuotedScalar(text);
            }
            return text;
        }

        // NOTE: assumes text does not have leading or trailing whitespace
        public string GetTargetForSingleQuotedScalar(string text)
        {
            _builder.Append('\'');

            foreach (var character in text)
            {
                switch (character)
                {
                    // single quotes are escaped with two adjacent single quotes in single quoted scalar style
                    case '\'':
                        _builder.Append("\'\'");
                        break;

                    // use double-quoted style if we find certain non-printable characters
                    case '\n':
                    case '\r':
                        // The partly built text is thrown away before falling back to double
                        // quotes.
                        _builder.Clear();
                        return GetTargetForDoubleQuotedScalar(text);

                    default:

                        if (IsPrintable(character))
                        {
                            _builder.Append(character);
                        }
                        else
                        {
                            // fall back to double-quoted style for unrecognized characters
                            _builder.Clear();
                            return GetTargetForDoubleQuotedScalar(text);
                        }

                        break;
                }
            }

            _builder.Append('\'');

            var targetString = _builder.ToString();
            _builder.Clear();
            return targetString;
        }

        public string GetTargetForLiteralScalar(string text, string blockHeaderLine, int detectedIndentationWidth, int trailingLineFeedCount)
        {
            // fall back to double-quoted scalar if we find any non-printable characters
            if (text.Any(c => c != '\n' && c != '\r' && !IsPrintable(c)))
            {
                // The line break is added here because a block scalar would have ended its own
                // last line.
                return GetTargetForDoubleQuotedScalar(text) + _lineBreakType;
            }

            int indentationIndicator;
            ChompingType chompingType;
            BlockHeaderUtils.Parse(blockHeaderLine, out indentationIndicator, out chompingType);

            // With no indicator the detected width is used; a header of "|2" gives two spaces of
            // indentation.
            var requiredIndentation = GetIndentation(detectedIndentationWidth, indentationIndicator);

            // clean up the block header line before adding it to the beginning
            // avoid line breaks since those aren't allowed on the header line
            _builder.Append(blockHeaderLine.TrimEnd('\n', '\r'));
            _builder.Append(_lineBreakType);

            var addIndentation = true;

            foreach (var character in text)
            {
                if (character == '\n' || character == '\r')
                {
                    // "\r\n" in the text counts as two line breaks and is written as two breaks.
                    _builder.Append(_lineBreakType);
                    addIndentation = true;
                }
                else
                {
                    if (addIndentation)
                    {
                        _builder.Append(requiredIndentation);
                    }

                    _builder.Append(character);
                    addIndentation = false;
                }
            }

            // addIndentation is true here only if the text ended with a line break.
            AddTrailingLineFeedsToBuilder(trailingLineFeedCount, addIndentation, chompingType);

            var targetString = _builder.ToString();
            _builder.Clear();
            return targetString;
        }

        public string GetTargetForFoldedScalar(string text, string blockHeaderLine, int detectedIndentationWidth, int trailingLineFeedCount)
        {
            // fall back to double-quoted scalar if we find any non-printable characters
            if (text.Any(c => c != '\n' && c != '\r' && !IsPrintable(c)))
            {
                return GetTargetForDoubleQuotedScalar(text) + _lineBreakType;
            }

            int indentationIndicator;
            ChompingType chompingType;
            BlockHeaderUtils.Parse(blockHeaderLine, out indentationIndicator, out chompingType);

            var requiredIndentation = GetIndentation(detectedIndentationWidth, indentationIndicator);

            // clean up the block header line before adding it to the beginning
            // avoid line breaks since those aren't allowed on the header line
            _builder.Append(blockHeaderLine.TrimEnd('\n', '\r'));
            _builder.Append(_lineBreakType);

            var textLength = text.Length;
            var currentLineHasMoreIndentedText = false;
            var addIndentation = true;

            for (var i = 0; i < textLength; ++i)
            {
                var character = text[i];

                if (character == '\n' || character == '\r')
                {
                    // a line that has greater indentation over the rest of the string always results in a line break
                    var nextLineHasMoreIndentedText = (i + 1 < textLength) && text[i + 1] == ' ';

                    var shouldIgnoreLineBreakIfFollowedByEmptyLine = !currentLineHasMoreIndentedText && !nextLineHasMoreIndentedText;

                    _builder.Append(_lineBreakType);

                    // A single break would fold into a space when read back, so a second break is
                    // added to keep it as a real line break.
                    if (shouldIgnoreLineBreakIfFollowedByEmptyLine && i + 1 < textLength && text[i + 1] != '\n')
                    {
                        _builder.Append(_lineBreakType);
                    }

                    addIndentation = true;
                    currentLineHasMoreIndentedText = nextLineHasMoreIndentedText;
                }
                else
                {
                    if (addIndentation)
                    {
                        _builder.Append(requiredIndentation);
                    }

                    _builder.Append(character);
                    addIndentation = false;
                }
            }

            AddTrailingLineFeedsToBuilder(trailingLineFeedCount, addIndentation, chompingType);

            var targetString = _builder.ToString();
            _builder.Clear();
            return targetString;
        }

        /// <summary>
        /// The clip rule is handled the same way as strip: the requested trailing breaks are
        /// written, minus one if the text already ended with one.
        /// </summary>
        void AddTrailingLineFeedsToBuilder(int trailingLineFeedCount, bool lastCharacterWasLineBreak, ChompingType chompingType)
        {
            // keep all trailing line breaks
            if (chompingType == ChompingType.Keep)
            {
                // in cases where the last character was not a line break we want to add an extra line break since we will not add indentation to a new line to trigger a line break
                if (!lastCharacterWasLineBreak)
                {
                    _builder.Append(_lineBreakType);
                }
            }

            // strip trailing line breaks
            else
            {
                // ignore the last line feed since the "clipping" behavior adds an extra trailing line break
                if (lastCharacterWasLineBreak)
                {
                    // If the count is zero and the text ended with a break, the count goes to -1
                    // and the loop below adds nothing.
                    --trailingLineFeedCount;
                }

                for (var i = 0; i < trailingLineFeedCount; i++)
                {
                    _builder.Append(_lineBreakType);
                }
            }
        }

        static bool IsPrintable(char character)
        {
            // NOTE: tabs should be OK (https://www.w3.org/TR/REC-xml/#NT-Char)
            if (character == '\t')
            {
                return true;
            }

            // disallow control characters
            if (character < ' ' || character > '~')
            {
                // next line character
                if (character == '\x85')
                {
                    // U+0085 is a line-break character, but here it counts as printable.
                    return true;
                }

                // should be able to handle virtually any non-ASCII character
                return character >= '\xa0';
            }

            // allow ASCII characters between the control characters
            return true;
        }

        static string GetIndentation(int detectedIndentation, int indentationIndicator)
        {
            return new string(' ', indentationIndicator == -1 ? detectedIndentation : indentationIndicator);
        }
    }
}
