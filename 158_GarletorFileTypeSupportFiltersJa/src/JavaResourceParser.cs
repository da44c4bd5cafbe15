/*
 * Turns a .properties file into the framework's stream of structure tags, translatable text,
 * placeholders and context changes. DuringParsing reads the whole file, ReadLines joins continued
 * physical lines into logical ones, and ParseLine sorts each logical line into blank, comment or
 * key/value. A key/value line goes out as a structure tag for the indentation, key and separator,
 * then the value's text and tags, then a structure tag for the line break, so the writer can
 * rebuild the line from the pieces in order. SetFileProperties must run before parsing.
 * InitializeSettings supplies the comment marks, delimiters and escape options; without it the
 * settings objects keep the values they were constructed with.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.JavaResource
{
    /// <summary>
    /// Reads a Java resource (.properties) file as java.util.Properties does: a line ending in an odd
    /// number of backslashes goes on in the next line, a line starting with a comment mark is a
    /// comment, and any other line holds a key ended by a delimiter or white space, then its value. The
    /// values (and, when the settings say so, the comments) are offered for translation; everything else
    /// goes through as structure. Escapes in a value become their characters or tags as the settings
    /// say.
    /// </summary>
    internal class JavaResourceParser : AbstractNativeFileParser, INativeContentCycleAware, ISettingsAware
    {
        /// <summary>
        /// Context types put on values and on translatable comments; the writer compares against
        /// CommentContextType to decide whether to escape text.
        /// </summary>
        internal const string ValueContextType = "garletor:field";
        internal const string CommentContextType = "garletor:comment";

        private readonly CommonSettings _commonSettings = new CommonSettings();
        private readonly CommentsAndDelimitersSettings _commentsAndDelimiters = new CommentsAndDelimitersSettings();
        /// <summary>
        /// Set by SetFileProperties; DuringParsing takes the input path and the encoding details
        /// from it.
        /// </summary>
        private IFileProperties _fileProperties;

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _commonSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            _commentsAndDelimiters.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
        }

        public void StartOfInput()
        {
        }

        public void EndOfInput()
        {
        }

        protected override bool DuringParsing()
        {
            var conversionProperties = _fileProperties.FileConversionProperties;
            // The whole file is read into memory at once, in the encoding JavaResourceEncoding
            // picks from the conversion properties, before any line is parsed.
            string content = File.ReadAllText(conversionProperties.InputFilePath, JavaResourceEncoding.SourceEncoding(conversionProperties));
            foreach (var line in ReadLines(content))
            {
                ParseLine(line);
            }

            // Progress is reported once, as 100, after every line has been emitted.
            OnProgress(100);
            return false;
        }

        private void ParseLine(string line)
        {
            // start skips only space, tab and form feed, and end stops before the trailing line
            // break. A line holding just "   " and a break therefore has start 3 and end 3, and
            // goes out whole as structure.
            int start = SkipWhiteSpace(line, 0);
            int end = LineContentEnd(line);
            if (start >= end)
            {
                Structure(line);
                return;
            }

            // Comment marks count only at the first non-white character; a mark later in the line
            // is part of the key or value.
            string commentMark = MarkAt(_commentsAndDelimiters.Comments, line, start);
            if (commentMark != null)
            {
                ParseComment(line, start + commentMark.Length, end);
                return;
            }

            int valueStart;
            // For "  key = value" plus a line break, with "=" among the delimiters, ReadKey
            // returns "key" with valueStart 8. The first structure tag is "  key = ", the value is
            // "value", and the last structure tag is the break.
            string key = ReadKey(line, start, end, out valueStart);
            // The key, with its escapes resolved, becomes the context's display name and
            // description.
            ChangeContext(ValueContextType, key);
            Structure(line.Substring(0, valueStart));
            ParseValue(line.Substring(valueStart, end - valueStart));
            Structure(line.Substring(end));
        }

        private void ParseComment(string line, int textStart, int end)
        {
            // The comment text lies between the mark plus the white space after it and the
            // trailing white space. For "# Hello  " plus a break, with "#" as a mark, the text is
            // "Hello"; "# " and "  " plus the break go out as structure.
            textStart = SkipWhiteSpace(line, textStart);
            int textEnd = end;
            while (textEnd > textStart && char.IsWhiteSpace(line[textEnd - 1]))
            {
                textEnd--;
            }

            // When comment translation is off, or the comment is empty (such as a lone "#"), the
            // whole line passes through as structure.
            if (!_commentsAndDelimiters.TranslateComments || textEnd == textStart)
            {
                Structure(line);
                return;
            }

            ChangeContext(CommentContextType, null);
            Structure(line.Substring(0, textStart));
            Output.Text(PropertiesFactory.CreateTextProperties(line.Substring(textStart, textEnd - textStart)));
            Structure(line.Substring(textEnd));
        }

        /// <summary>
        /// The key from start (its escapes resolved), ended by an unescaped delimiter or white space;
        /// valueStart is where the value begins after the white space and the one delimiter that follow.
        /// </summary>
        private string ReadKey(string line, int start, int end, out int valueStart)
        {
            var key = new StringBuilder();
            int index = start;
            // A backslash makes the next character part of the key as it stands, so a, backslash,
            // =, b gives the key "a=b" rather than ending at the delimiter. A backslash that is
            // the last content character is kept itself.
            while (index < end && !IsWhiteSpace(line[index]) && DelimiterAt(line, index) == null)
            {
                if (line[index] == '\\' && index + 1 < end)
                {
                    index++;
                }

                key.Append(line[index]);
                index++;
            }

            // A key followed only by white space has its value start after that white space, just
            // as when no delimiter follows.
            index = SkipWhiteSpace(line, index);
            string delimiter = index < end ? DelimiterAt(line, index) : null;
            if (delimiter != null)
            {
                index = SkipWhiteSpace(line, index + delimiter.Length);
            }

            // Math.Min keeps valueStart at or before end, so the value substring never reaches
            // into the line break.
            valueStart = Math.Min(index, end);
            return key.ToString();
        }

        private string DelimiterAt(string line, int index)
        {
            return MarkAt(_commentsAndDelimiters.Delimiters, line, index);
        }

        /// <summary>
        /// The first of the marks (comment marks or delimiters) that stands in the line at index; null when none does.
        /// </summary>
        private static string MarkAt(IEnumerable<string> marks, string line, int index)
        {
            // Marks are tried in the settings' order, so when one mark is a prefix of another the
            // one listed first decides; empty marks are skipped. CompareOrdinal compares only what
            // remains of the line, so a mark longer than that rest does not match.
            return marks.FirstOrDefault(mark => mark.Length > 0 && string.CompareOrdinal(line, index, mark, 0, mark.Length) == 0);
        }

        /// <summary>
        /// A value's text, its escapes and line continuations made characters or tags.
        /// </summary>
        private void ParseValue(string value)
        {
            // Plain characters collect in text, and the text is flushed as one run before each
            // placeholder, so text and tags come out in document order.
            var text = new StringBuilder();
            for (int index = 0; index < value.Length; index++)
            {
                char current = value[index];
                if (current != '\\')
                {
                    text.Append(current);
                    continue;
                }

                // A backslash that ends the value is dropped.
                if (index + 1 >= value.Length)
                {
                    break;
                }

                char escaped = value[index + 1];
                // Example: for a, backslash, \r\n, two spaces, b, the break is at index 1. next
                // goes from 3 to 4 past the \n, then to 6 past the indent, the placeholder content
                // is the five characters from index 1, and the loop resumes at 'b'.
                if (escaped == '\r' || escaped == '\n')
                {
                    int next = index + 2;
                    if (escaped == '\r' && next < value.Length && value[next] == '\n')
                    {
                        next++;
                    }

                    next = SkipWhiteSpace(value, next);
                    // With PreserveLineContinuation off, the backslash, break and indent vanish
                    // and the two parts join directly. With it on, they survive as one placeholder
                    // displayed as "\", marked a soft break when IsConvertToSoftLineBreak is set.
                    if (_commonSettings.PreserveLineContinuation)
                    {
                        Flush(text);
                        Placeholder(value.Substring(index, next - index), "\\", _commonSettings.IsConvertToSoftLineBreak);
                    }

                    index = next - 1;
                }
                else if (escaped == 'u' && index + 6 <= value.Length && IsHex(value, index + 2, 4))
                {
                    // Only a backslash, "u" and exactly four hex digits count, and the digits are
                    // parsed as one UTF-16 code unit. Shorter or non-hex forms fall to the last
                    // branch, which keeps just the "u".
                    string escape = value.Substring(index, 6);
                    if (_commonSettings.ConvertEscapedUnicode)
                    {
                        text.Append((char)int.Parse(escape.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        Flush(text);
                        Placeholder(escape, escape, false);
                    }

                    // Together with the loop's own increment, this moves past all six characters
                    // of the escape.
                    index += 5;
                }
                else if (ControlEscapes.ContainsKey(escaped))
                {
                    // Covers only \t, \n, \r and \f; as a tag, the two-character escape is both
                    // the content and the display text.
                    if (_commonSettings.ConvertEscapedCharsToTag)
                    {
                        Flush(text);
                        Placeholder(value.Substring(index, 2), value.Substring(index, 2), false);
                    }
                    else
                    {
                        text.Append(ControlEscapes[escaped]);
                    }

                    index++;
                }
                else
                {
                    // Any other escaped character stands for itself, so a backslash before ":"
                    // gives ":" and before a space gives a space.
                    text.Append(escaped);
                    index++;
                }
            }

            // Emits whatever text follows the last tag.
            Flush(text);
        }

        private void Flush(StringBuilder text)
        {
            // Empty runs are never emitted, so a value made only of tags produces no text.
            if (text.Length > 0)
            {
                Output.Text(PropertiesFactory.CreateTextProperties(text.ToString()));
                text.Clear();
            }
        }

        private void Placeholder(string content, string displayText, bool isSoftBreak)
        {
            var properties = PropertiesFactory.CreatePlaceholderTagProperties(content);
            properties.DisplayText = displayText;
            properties.SegmentationHint = SegmentationHint.IncludeWithText;
            properties.IsSoftBreak = isSoftBreak;
            Output.InlinePlaceholderTag(properties);
        }

        private void Structure(string content)
        {
            // Empty structure is skipped, such as the missing break on a file's last line.
            if (content.Length > 0)
            {
                Output.StructureTag(PropertiesFactory.CreateStructureTagProperties(content));
            }
        }

        private void ChangeContext(string contextType, string key)
        {
            var contexts = PropertiesFactory.CreateContextProperties();
            var context = PropertiesFactory.CreateContextInfo(contextType);
            // Comment contexts pass null and carry no name.
            if (key != null)
            {
                context.DisplayName = key;
                context.Description = key;
            }

            contexts.Contexts.Add(context);
            Output.ChangeContext(contexts);
        }

        /// <summary>
        /// The file's logical lines, each with its line break; a line whose content ends in an odd
        /// number of backslashes takes the next line in (comment lines never do).
        /// </summary>
        internal IEnumerable<string> ReadLines(string content)
        {
            // Physical lines end at \r or \n, and a \r\n pair counts as one break. Each logical
            // line keeps its breaks, including those inside it.
            var logical = new StringBuilder();
            int index = 0;
            while (index < content.Length)
            {
                int lineEnd = index;
                while (lineEnd < content.Length && content[lineEnd] != '\r' && content[lineEnd] != '\n')
                {
                    lineEnd++;
                }

                int breakEnd = lineEnd;
                if (breakEnd < content.Length)
                {
                    breakEnd += content[breakEnd] == '\r' && breakEnd + 1 < content.Length && content[breakEnd + 1] == '\n' ? 2 : 1;
                }

                string physical = content.Substring(index, lineEnd - index);
                // A line continues only when a break follows it, its content ends in an odd number
                // of backslashes, and it is not a comment line opening a new logical line. Once a
                // logical line is open, even a next line starting with a comment mark is joined.
                // For "a=1", backslash, break, "  2", break, "b=3", there are two logical lines,
                // the second being "b=3".
                bool continues = breakEnd > lineEnd && EndsInOddBackslashes(physical) && (logical.Length > 0 || !IsCommentLine(physical));
                logical.Append(content, index, breakEnd - index);
                index = breakEnd;
                if (!continues)
                {
                    yield return logical.ToString();
                    logical.Clear();
                }
            }

            // Left over only when the file ends right after the break of a continued line.
            if (logical.Length > 0)
            {
                yield return logical.ToString();
            }
        }

        private bool IsCommentLine(string line)
        {
            // Uses the same test as ParseLine: a mark at the first non-white character.
            return MarkAt(_commentsAndDelimiters.Comments, line, SkipWhiteSpace(line, 0)) != null;
        }

        /// <summary>
        /// The four letters that, after a backslash, stand for control characters; the writer
        /// escapes the same four.
        /// </summary>
        private static readonly Dictionary<char, char> ControlEscapes = new Dictionary<char, char>
        {
            { 't', '\t' }, { 'n', '\n' }, { 'r', '\r' }, { 'f', '\f' }
        };

        private static bool EndsInOddBackslashes(string line)
        {
            int count = 0;
            for (int index = line.Length - 1; index >= 0 && line[index] == '\\'; index--)
            {
                count++;
            }

            // An even run is made of escaped backslashes and does not continue the line: "a" plus
            // two backslashes stands alone, while "a" plus three continues.
            return count % 2 == 1;
        }

        /// <summary>
        /// Where the line's content ends and its line break begins.
        /// </summary>
        private static int LineContentEnd(string line)
        {
            int end = line.Length;
            // Strips every trailing \r and \n, however many there are.
            while (end > 0 && (line[end - 1] == '\r' || line[end - 1] == '\n'))
            {
                end--;
            }

            return end;
        }

        private static int SkipWhiteSpace(string text, int index)
        {
            while (index < text.Length && IsWhiteSpace(text[index]))
            {
                index++;
            }

            return index;
        }

        private static bool IsWhiteSpace(char character)
        {
            // Only space, tab and form feed count. Line breaks do not, so skipping always stops at
            // a break.
            return character == ' ' || character == '\t' || character == '\f';
        }

        private static bool IsHex(string text, int start, int length)
        {
            for (int index = start; index < start + length; index++)
            {
                // Uri.IsHexDigit accepts 0-9, a-f and A-F; the caller has already made sure all
                // four characters lie inside the string.
                if (!Uri.IsHexDigit(text[index]))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
