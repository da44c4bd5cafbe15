/*
 * Reads the whole file into memory before parsing, then sends one paragraph per DuringParsing
 * call. Whitespace between paragraphs is collected in _pendingStructure and sent as one structure
 * tag, either just before the next paragraph or at the end. The writers write structure tags back
 * verbatim, so the spacing is restored. InlineRuleMatcher splits each paragraph into text and
 * tags, and tag ids come from one counter shared by the whole file. Settings and file properties
 * must be set before BeforeParsing, which needs the detected encoding and the input path.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.RegEx
{
    /// <summary>
    /// Reads a text file of the regular expression file type. Its paragraphs are the blocks of lines between empty
    /// lines; the empty lines and the white space around each paragraph go out as structure tags, which the writers
    /// write back as they are. In a paragraph the inline patterns make tags, and the line breaks are handled as the
    /// common settings say. The line break and the byte-order mark of the file are kept in the file conversion
    /// properties for the writers.
    /// </summary>
    public class RegExParser : AbstractNativeFileParser, INativeContentCycleAware, ISettingsAware
    {
        /// <summary>
        /// A line break followed by one or more lines that hold only spaces or tabs. For example,
        /// "a\n \nb" gives the separator "\n \n". The atomic group takes \r\n as one break.
        /// </summary>
        private static readonly Regex ParagraphSeparator = new Regex(@"(?>\r\n|\n|\r)(?:[ \t]*(?>\r\n|\n|\r))+");
        private static readonly Regex LineBreak = new Regex(@"\r\n|\n|\r");
        /// <summary>
        /// Used when line breaks are removed: a break together with the spaces and tabs around it
        /// becomes one space.
        /// </summary>
        private static readonly Regex LineBreakWithSpaces = new Regex(@"[ \t]*(?:\r\n|\n|\r)[ \t]*");

        private readonly CommonSettings _commonSettings = new CommonSettings();
        private readonly InlineTagsSettings _inlineTagsSettings = new InlineTagsSettings();
        private IPersistentFileConversionProperties _fileConversionProperties;
        private Encoding _encoding;
        private InlineRuleMatcher _matcher;
        private string _content;
        private int _position;
        /// <summary>
        /// Whitespace not yet sent: the trailing blanks of the last paragraph, the separators, and
        /// the leading blanks of the next paragraph.
        /// </summary>
        private string _pendingStructure = string.Empty;
        /// <summary>
        /// Keeps rising across the file, so every tag gets its own id.
        /// </summary>
        private int _lastTagId;

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _commonSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            _inlineTagsSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _fileConversionProperties = properties.FileConversionProperties;
            // Noted as the file is given, before the output's writers read them: a writer of a native file read straight
            // through (export files) takes them from the same properties.
            _encoding = FileEncoding.Detect(_fileConversionProperties.InputFilePath, _fileConversionProperties.OriginalEncoding?.Encoding, out var lineBreakType, out var hasUtf8Bom).First.Encoding;
            // The writer reads the line break and the byte-order mark flag back from these keys.
            _fileConversionProperties.SetMetaData(RegExHelper.LineBreakTypeMetadataKey, lineBreakType);
            _fileConversionProperties.SetMetaData(RegExHelper.HasUtf8BomMetadataKey, hasUtf8Bom.ToString());
        }

        public void StartOfInput()
        {
        }

        public void EndOfInput()
        {
        }

        protected override void BeforeParsing()
        {
            // Falls back to UTF-8 when no encoding was found, and lets a byte-order mark in the
            // file override the encoding given.
            using (var reader = new StreamReader(_fileConversionProperties.InputFilePath, _encoding ?? Encoding.UTF8, true))
            {
                _content = reader.ReadToEnd();
            }
            // Built for each file, so an invalid pattern stops parsing with a
            // FileTypeSupportException before any output.
            _matcher = new InlineRuleMatcher(_inlineTagsSettings.InlineRules);
            _position = 0;
        }

        /// <summary>
        /// Sends one paragraph, with the structure before it.
        /// </summary>
        protected override bool DuringParsing()
        {
            // At the end, the remaining whitespace goes out and false ends parsing; an empty file
            // sends nothing at all.
            if (_position >= _content.Length)
            {
                FlushStructure();
                return false;
            }
            var separator = ParagraphSeparator.Match(_content, _position);
            var end = separator.Success ? separator.Index : _content.Length;
            var block = _content.Substring(_position, end - _position);
            var text = block.Trim();
            // A block of only white space, such as spaces before the first separator, is
            // structure, not a paragraph.
            if (text.Length == 0)
            {
                _pendingStructure += block;
            }
            else
            {
                // Example: for the content "  Hello  \n\nWorld", the block is "  Hello  " and
                // leading is 2. The "  " goes out as structure and "Hello" as the paragraph. The
                // trailing "  " plus the separator "\n\n" then wait for "World".
                var leading = block.Length - block.TrimStart().Length;
                _pendingStructure += block.Substring(0, leading);
                FlushStructure();
                OutputParagraph(text);
                _pendingStructure = block.Substring(leading + text.Length);
            }
            if (separator.Success)
            {
                _pendingStructure += separator.Value;
                _position = separator.Index + separator.Length;
            }
            else
            {
                _position = _content.Length;
            }
            // Here position is at most the content length and the length is not zero, so the value
            // stays between 0 and 100. The long product avoids overflow on large files.
            OnProgress((byte)(100L * _position / _content.Length));
            return true;
        }

        private void FlushStructure()
        {
            if (_pendingStructure.Length > 0)
            {
                Output.StructureTag(PropertiesFactory.CreateStructureTagProperties(_pendingStructure));
                _pendingStructure = string.Empty;
            }
        }

        private void OutputParagraph(string text)
        {
            // Each open start tag is kept with a flag saying whether it opened locked content. The
            // matcher only emits end tags that close the innermost open pair, so each pop meets
            // its own start.
            var openTags = new Stack<KeyValuePair<IStartTagProperties, bool>>();
            foreach (var token in _matcher.Split(text))
            {
                switch (token.Kind)
                {
                    case InlineRuleMatcher.TokenKind.Text:
                        OutputText(token.Value);
                        break;
                    case InlineRuleMatcher.TokenKind.Placeholder:
                        Output.InlinePlaceholderTag(SetTagProperties(PropertiesFactory.CreatePlaceholderTagProperties(token.Value)));
                        break;
                    case InlineRuleMatcher.TokenKind.StartTag:
                        var start = SetTagProperties(PropertiesFactory.CreateStartTagProperties(token.Value));
                        Output.InlineStartTag(start);
                        var locked = !token.Rule.IsContentTranslatable;
                        if (locked)
                        {
                            // Locked content opens after the start tag and closes before the end
                            // tag, so only the text between the tags is locked.
                            Output.LockedContentStart(PropertiesFactory.CreateLockedContentProperties(LockTypeFlags.Manual));
                        }
                        openTags.Push(new KeyValuePair<IStartTagProperties, bool>(start, locked));
                        break;
                    case InlineRuleMatcher.TokenKind.EndTag:
                        var open = openTags.Pop();
                        if (open.Value)
                        {
                            Output.LockedContentEnd();
                        }
                        var end = PropertiesFactory.CreateEndTagProperties(token.Value);
                        end.DisplayText = token.Value;
                        // The end tag takes its start's id so the two form a pair; it does not
                        // consume an id of its own.
                        end.TagId = open.Key.TagId;
                        Output.InlineEndTag(end);
                        break;
                }
            }
        }

        private void OutputText(string text)
        {
            // Only text tokens pass through here, so tags keep any line breaks they matched.
            switch (_commonSettings.LineBreakHandling)
            {
                case LineBreakHandlingType.Remove:
                    // Remove: each inner line break of the paragraph is replaced by a single
                    // space, so the breaks are lost in the output.
                    Output.Text(PropertiesFactory.CreateTextProperties(LineBreakWithSpaces.Replace(text, " ")));
                    break;
                case LineBreakHandlingType.Replace:
                    var position = 0;
                    for (var lineBreak = LineBreak.Match(text); lineBreak.Success; lineBreak = lineBreak.NextMatch())
                    {
                        if (lineBreak.Index > position)
                        {
                            Output.Text(PropertiesFactory.CreateTextProperties(text.Substring(position, lineBreak.Index - position)));
                        }
                        // Replace: each break becomes a placeholder. Its content is the break
                        // found, but the writer writes the file's line break for it.
                        Output.InlinePlaceholderTag(SetTagProperties(RegExHelper.CreateLineBreakPlaceholder(PropertiesFactory, lineBreak.Value)));
                        position = lineBreak.Index + lineBreak.Length;
                    }
                    if (position < text.Length)
                    {
                        Output.Text(PropertiesFactory.CreateTextProperties(text.Substring(position)));
                    }
                    break;
                default:
                    Output.Text(PropertiesFactory.CreateTextProperties(text));
                    break;
            }
        }

        /// <summary>
        /// Fills in a missing display text from the tag content and gives the tag the next id, "1",
        /// "2" and so on.
        /// </summary>
        private T SetTagProperties<T>(T properties) where T : IAbstractTagProperties
        {
            if (string.IsNullOrEmpty(properties.DisplayText))
            {
                properties.DisplayText = properties.TagContent;
            }
            properties.TagId = new TagId((++_lastTagId).ToString(CultureInfo.InvariantCulture));
            return properties;
        }
    }
}
