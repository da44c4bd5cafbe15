/*
 * Builds a TTX document from three parts: a head and tail copied from the original, and Raw
 * content written from the paragraph units. SetFileProperties reads the original and stores the
 * head, tail, encoding and both UserSettings languages, so it has to run before any
 * ProcessParagraphUnit call. ProcessParagraphUnit appends each unit to the shared _raw buffer.
 * FileComplete needs SetOutputProperties to have run first. It writes head, Raw content and tail
 * in the original's encoding, clears the buffer, and then copies the comments file to the output's
 * location.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Ttx.Comments;
using Garletor.FileTypeSupport.Filters.Ttx.Parser;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Writer
{
    /// <summary>
    /// Writes the TTX document again: the original (the parser's dependency file) up to its Raw element and from the
    /// end of it stay as they were, the Raw content is written from the paragraph units. A segment with a translation
    /// becomes a Tu node with a source and a target Tuv, a segment without one its source text; text, placeholders
    /// (the ut nodes as read) and tag pairs are written in place, formatting tag pairs as df nodes. Characters XML
    /// cannot hold are written as they are; the post-tweaker turns them into character references.
    /// </summary>
    public class TtxWriter : AbstractBilingualFileTypeComponent, IBilingualWriter
    {
        /// <summary>
        /// Matches "&lt;Raw" only when "&gt;" or whitespace follows, so a longer name such as
        /// "&lt;RawData&gt;" is not taken; the first match is used.
        /// </summary>
        private static readonly Regex RawStart = new Regex(@"<Raw(\s[^>]*)?>");
        /// <summary>
        /// A format pattern where {0} is the attribute name. Group 1 runs from the UserSettings tag
        /// up to the opening quote, group 2 is the value, and group 3 is the closing quote. The \b
        /// before the name stops a longer attribute name ending in it from matching.
        /// </summary>
        private const string UserSettingsAttribute = @"(<UserSettings\b[^>]*?\b{0}="")([^""]*)("")";

        /// <summary>
        /// Maps framework formatting names to df attribute names; any item not found here, other
        /// than a text position, writes nothing.
        /// </summary>
        private static readonly Dictionary<string, string> FormattingAttributes = new Dictionary<string, string>
        {
            { Bold.Name, "Bold" },
            { Italic.Name, "Italic" },
            { Underline.Name, "Underline" },
            { Strikethrough.Name, "Strikethrough" },
            { FontName.Name, "Font" },
            { FontSize.Name, "Size" },
            { TextColor.Name, "Color" }
        };

        /// <summary>
        /// Holds the Raw content of every unit in the current file until FileComplete writes and
        /// clears it.
        /// </summary>
        private readonly StringBuilder _raw = new StringBuilder();
        private INativeOutputFileProperties _outputProperties;
        private IFileProperties _fileProperties;
        /// <summary>
        /// Runs from the file start through the whole Raw start tag; the tail starts at
        /// "&lt;/Raw&gt;" itself.
        /// </summary>
        private string _head;
        private string _tail;
        /// <summary>
        /// The encoding the reader detected. Without a byte order mark it stays UTF-8 with no mark,
        /// and FileComplete writes the output with it as well.
        /// </summary>
        private Encoding _encoding;
        private string _sourceLanguage;
        private string _targetLanguage;
        private string _originalFilePath;

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            _outputProperties = properties;
        }

        public void Initialize(IDocumentProperties documentInfo)
        {
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            _fileProperties = fileInfo;
            _originalFilePath = GetOriginalFilePath(fileInfo.FileConversionProperties);
            string original;
            using (var reader = new StreamReader(_originalFilePath, new UTF8Encoding(false), true))
            {
                original = reader.ReadToEnd();
                _encoding = reader.CurrentEncoding;
            }

            var rawStart = RawStart.Match(original);
            // The last "</Raw>" is used, with an ordinal search.
            var rawEnd = original.LastIndexOf("</Raw>", System.StringComparison.Ordinal);
            // A missing end tag gives -1, which is below any start index, so it throws as well.
            if (!rawStart.Success || rawEnd < rawStart.Index)
            {
                throw new FileTypeSupportException("The document has no Raw element: " + _originalFilePath);
            }

            // Example: for "<a><Raw>x</Raw></a>" the head is "<a><Raw>" and the tail is
            // "</Raw></a>", and the units' content takes the place of x.
            _head = original.Substring(0, rawStart.Index + rawStart.Length);
            _tail = original.Substring(rawEnd);
            // These read from _head, so they must follow its assignment; a missing attribute gives
            // an empty string.
            _sourceLanguage = LanguageOfUserSettings("SourceLanguage");
            _targetLanguage = LanguageOfUserSettings("TargetLanguage");
            var targetLanguage = fileInfo.FileConversionProperties.TargetLanguage;
            // Runs only when UserSettings holds no target language value; for "de-DE" the stored
            // value becomes "DE-DE".
            if (string.IsNullOrEmpty(_targetLanguage) && targetLanguage != null && targetLanguage.IsValid)
            {
                // A document not yet given a target language gets the one it is translated into.
                _targetLanguage = targetLanguage.CultureInfo.Name.ToUpperInvariant();
                // Replaces only the first match and keeps groups 1 and 3 around the new value;
                // without the attribute the head stays unchanged, but the Tuv nodes still use the
                // language.
                _head = UserSettingsPattern("TargetLanguage").Replace(_head, "${1}" + _targetLanguage + "${3}", 1);
            }
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // A unit with a non-empty target is walked from its target, otherwise from its source;
            // AppendSegment then pairs segments by id.
            var isTarget = paragraphUnit.Target != null && paragraphUnit.Target.Count > 0;
            AppendContainer(isTarget ? paragraphUnit.Target : paragraphUnit.Source, paragraphUnit, isTarget);
        }

        public void FileComplete()
        {
            var outputFilePath = _outputProperties.OutputFilePath;
            // GetFullPath gives a bare file name a directory, so the creation call gets a real
            // path.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(outputFilePath)));
            // The Raw content sits between the head and the tail, which still begins with
            // "</Raw>".
            File.WriteAllText(outputFilePath, _head + _raw + _tail, _encoding);
            // Reports back to the framework the encoding the file was written in.
            _outputProperties.Encoding = new Codepage(_encoding);
            // Clearing it stops the next file from starting with this file's Raw content.
            _raw.Clear();

            // The comments file beside the original goes beside the translation.
            var commentsReader = new TtxCommentsReader();
            commentsReader.ReadCommentsXmlFile(_fileProperties);
            // The comments read for the original are written for the output path.
            new TtxCommentsWriter().WriteCommentsXmlFile(new CommentsFile { Comments = commentsReader.Comments, Segments = commentsReader.Segments }, outputFilePath);
        }

        public void Complete()
        {
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The first matching case wins, so segments and tag pairs are handled by their own cases
        /// before the general container case. Items matching no case write nothing.
        /// </summary>
        private void AppendContainer(IEnumerable<IAbstractMarkupData> container, IParagraphUnit paragraphUnit, bool isTarget)
        {
            foreach (var item in container)
            {
                switch (item)
                {
                    case ISegment segment:
                        AppendSegment(segment, paragraphUnit, isTarget);
                        break;
                    case IText text:
                        // Text is escaped, while placeholder content goes out as it is because it
                        // is already markup.
                        _raw.Append(Escape(text.Properties.Text));
                        break;
                    case IPlaceholderTag placeholder:
                        _raw.Append(placeholder.TagProperties.TagContent);
                        break;
                    case ITagPair tagPair:
                        AppendTagPair(tagPair, paragraphUnit, isTarget);
                        break;
                    case IAbstractMarkupDataContainer inner:
                        AppendContainer(inner, paragraphUnit, isTarget);
                        break;
                }
            }
        }

        private void AppendTagPair(ITagPair tagPair, IParagraphUnit paragraphUnit, bool isTarget)
        {
            // Only a start tag whose content is exactly "<cf>" counts as formatting and becomes a
            // df node.
            var isFormatting = tagPair.StartTagProperties.TagContent == "<cf>";
            _raw.Append(isFormatting ? DfStartTag(tagPair.StartTagProperties.Formatting) : tagPair.StartTagProperties.TagContent);
            AppendContainer(tagPair, paragraphUnit, isTarget);
            // A null end tag content appends nothing.
            _raw.Append(isFormatting ? "</df>" : tagPair.EndTagProperties?.TagContent);
        }

        /// <summary>
        /// A segment with a translation is a Tu node; a segment nobody translated stays text of the document.
        /// </summary>
        private void AppendSegment(ISegment segment, IParagraphUnit paragraphUnit, bool isTarget)
        {
            var id = segment.Properties.Id;
            // Working from the target, the source is looked up by the same id; working from the
            // source, the target is looked up instead.
            var source = isTarget ? paragraphUnit.GetSourceSegment(id) : segment;
            var target = isTarget ? segment : paragraphUnit.GetTargetSegment(id);
            // A missing or empty target writes the source content as plain text, falling back to
            // the segment in hand when no source carries the id.
            if (target == null || target.Count == 0)
            {
                AppendContainer(source ?? segment, paragraphUnit, false);
                return;
            }

            _raw.Append("<Tu");
            var origin = target.Properties.TranslationOrigin;
            // "interactive" becomes manual, "mt" stays mt, any other origin becomes tm, and no
            // origin becomes manual; a "document-match" origin, for example, is written as tm.
            var originType = origin?.OriginType == "interactive" ? "manual" : origin?.OriginType == "mt" ? "mt" : origin != null ? "tm" : "manual";
            _raw.Append(" Origin=\"").Append(originType).Append('"');
            // A translation typed in has no match value in TTX.
            var matchPercent = originType == "manual" ? 0 : origin.MatchPercent;
            _raw.Append(" MatchPercent=\"").Append(matchPercent.ToString(CultureInfo.InvariantCulture)).Append("\">");
            _raw.Append("<Tuv Lang=\"").Append(_sourceLanguage).Append("\">");
            // Without a source segment of that id the source Tuv is written empty.
            AppendContainer(source ?? Enumerable.Empty<IAbstractMarkupData>(), paragraphUnit, false);
            _raw.Append("</Tuv><Tuv Lang=\"").Append(_targetLanguage).Append("\">");
            AppendContainer(target, paragraphUnit, true);
            _raw.Append("</Tuv></Tu>");
        }

        private static string DfStartTag(IFormattingGroup formatting)
        {
            var tag = new StringBuilder("<df");
            // Null formatting gives a bare "<df>".
            foreach (var item in formatting?.Values ?? Enumerable.Empty<IFormattingItem>())
            {
                string attribute;
                if (item is TextPosition position)
                {
                    // Only superscript and subscript are written, as an attribute named after the
                    // enum value, such as Superscript="on"; any other position adds nothing.
                    if (position.Value == TextPosition.SuperSub.Superscript || position.Value == TextPosition.SuperSub.Subscript)
                    {
                        tag.Append(' ').Append(position.Value).Append("=\"on\"");
                    }
                }
                else if (FormattingAttributes.TryGetValue(item.FormattingName, out attribute))
                {
                    // Example: Bold true gives Bold="on", and a font size of "12" gives Size="12";
                    // quotes in values become &quot;.
                    var value = item is AbstractBooleanFormatting flag ? (flag.Value ? "on" : "off") : item.StringValue;
                    tag.Append(' ').Append(attribute).Append("=\"").Append(Escape(value).Replace("\"", "&quot;")).Append('"');
                }
            }
            return tag.Append('>').ToString();
        }

        private string LanguageOfUserSettings(string attribute)
        {
            var match = UserSettingsPattern(attribute).Match(_head);
            // Group 2 is the value between the quotes.
            return match.Success ? match.Groups[2].Value : string.Empty;
        }

        private static Regex UserSettingsPattern(string attribute)
        {
            return new Regex(string.Format(CultureInfo.InvariantCulture, UserSettingsAttribute, attribute));
        }

        private static string Escape(string text)
        {
            // The ampersand goes first so that "&lt;" is not turned into "&amp;lt;"; null text
            // stays null.
            return text?.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        private static string GetOriginalFilePath(IPersistentFileConversionProperties properties)
        {
            // Looks for the dependency file with the parser's id. The current path is preferred
            // when that file exists, then its original path if it exists on disk, then the
            // properties' original path, and last the input path.
            var dependencyFile = properties.DependencyFiles.FirstOrDefault(file => file.Id == TtxFileParser.DependencyFileId);
            if (dependencyFile != null)
            {
                if (dependencyFile.FileExists)
                {
                    return dependencyFile.CurrentFilePath;
                }
                if (File.Exists(dependencyFile.OriginalFilePath))
                {
                    return dependencyFile.OriginalFilePath;
                }
            }
            return properties.OriginalFilePath ?? properties.InputFilePath;
        }
    }
}
