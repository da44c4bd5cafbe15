using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser.Feeder;
using Garletor.FileTypeSupport.Filters.Icml.Resources;
using Garletor.FileTypeSupport.Filters.Icml.UserSettings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Icml.Parser
{
    /// <summary>
    /// Reads an ICML document through its tag parser, token by token, and sends it on so that the tokens put together
    /// give the document again. The text of the stories' Content elements is the text to translate; a paragraph is the
    /// text between paragraph marks (Br), paragraph style ranges, table cells, footnotes and the story's start and end.
    /// The markup between two texts of a paragraph (a change of character style, an anchored marker) keeps its place as
    /// an inline placeholder; all other markup, and the content of notes, is structure.
    /// </summary>
    internal class IcmlParser : AbstractNativeFileParser, INativeContentCycleAware, ISettingsAware
    {
        internal const string DependencyFileId = "Icml.OriginalFile";

        private static readonly Regex AppliedCharacterStyle = new Regex("AppliedCharacterStyle=\"(?:[^\"/]*/)*([^\"/]*)\"");
        private static readonly Regex ElementName = new Regex("<([A-Za-z?][^\\s/>]*)");

        private static readonly HashSet<IcmlTags> ParagraphBoundaries = new HashSet<IcmlTags>
        {
            IcmlTags.Break, IcmlTags.ParagraphStyleRangeStart, IcmlTags.ParagraphStyleRangeEnd, IcmlTags.StoryStart, IcmlTags.StoryEnd,
            IcmlTags.TableStart, IcmlTags.TableEnd, IcmlTags.CellStart, IcmlTags.CellEnd, IcmlTags.FootnoteStart, IcmlTags.FootnoteEnd,
            IcmlTags.NoteStart, IcmlTags.NoteEnd, IcmlTags.ListItemStart, IcmlTags.ListItemEnd
        };

        private readonly CommonSettings _settings = new CommonSettings();
        private readonly StringBuilder _structure = new StringBuilder();
        private readonly StringBuilder _inline = new StringBuilder();
        private IPersistentFileConversionProperties _fileConversionProperties;
        private TagParser _tagParser;
        private StreamFeeder _feeder;
        private bool _isInContent;
        private bool _paragraphHasText;
        private int _noteDepth;

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _fileConversionProperties = properties.FileConversionProperties;
        }

        public void StartOfInput()
        {
            var inputFilePath = _fileConversionProperties.InputFilePath;
            if (!File.Exists(inputFilePath))
            {
                throw new FileNotFoundException(StringResources.SourceFileNotFound, inputFilePath);
            }

            var dependencyFile = PropertiesFactory.CreateDependencyFileProperties(inputFilePath);
            dependencyFile.Id = DependencyFileId;
            dependencyFile.OriginalFilePath = _fileConversionProperties.OriginalFilePath ?? inputFilePath;
            dependencyFile.OriginalLastChangeDate = File.GetLastWriteTimeUtc(inputFilePath);
            dependencyFile.ExpectedUsage = DependencyFileUsage.Extraction;
            dependencyFile.Description = StringResources.OrignalIcmlDescription;
            _fileConversionProperties.DependencyFiles.Add(dependencyFile);
        }

        public void EndOfInput()
        {
        }

        protected override void BeforeParsing()
        {
            _feeder = new StreamFeeder(_fileConversionProperties.InputFilePath);
            _tagParser = new TagParser(_feeder) { IgnoreSpaces = false };
        }

        /// <summary>
        /// Reads the whole document in one call.
        /// </summary>
        protected override bool DuringParsing()
        {
            OnProgress(0);
            while (_tagParser.Next())
            {
                if (_tagParser.IsTag)
                {
                    Tag(_tagParser.ParsedText, _tagParser.TagID);
                }
                else
                {
                    Text(_tagParser.ParsedText);
                }
            }
            FlushStructure();
            OnProgress(100);
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _feeder?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Tag(string tag, IcmlTags tagId)
        {
            if (tagId == IcmlTags.NoteStart && !tag.EndsWith("/>", System.StringComparison.Ordinal))
            {
                _noteDepth++;
            }
            else if (tagId == IcmlTags.NoteEnd && _noteDepth > 0)
            {
                _noteDepth--;
            }
            else if (tagId == IcmlTags.ContentStart)
            {
                _isInContent = !tag.EndsWith("/>", System.StringComparison.Ordinal);
            }
            else if (tagId == IcmlTags.ContentEnd)
            {
                _isInContent = false;
            }

            if (!_tagParser.IsVisiblePart || ParagraphBoundaries.Contains(tagId))
            {
                EndParagraph();
                _structure.Append(tag);
                return;
            }
            Markup(tag);
        }

        private void Text(string text)
        {
            if (!_tagParser.IsVisiblePart || !_isInContent || _noteDepth > 0)
            {
                Markup(text);
                return;
            }

            if (!_paragraphHasText)
            {
                FlushStructure();
                _paragraphHasText = true;
            }
            else if (_inline.Length > 0)
            {
                var placeholder = PropertiesFactory.CreatePlaceholderTagProperties(_inline.ToString());
                placeholder.DisplayText = DisplayText(placeholder.TagContent);
                placeholder.CanHide = true;
                Output.InlinePlaceholderTag(placeholder);
                _inline.Clear();
            }
            Output.Text(PropertiesFactory.CreateTextProperties(IcmlToFramework.ConvertAttribute(text)));
        }

        /// <summary>
        /// Markup in a paragraph waits for the next text, which makes it inline; before the paragraph's first text it
        /// is structure.
        /// </summary>
        private void Markup(string markup)
        {
            (_paragraphHasText ? _inline : _structure).Append(markup);
        }

        /// <summary>
        /// The markup after a paragraph's last text belongs to the structure that follows it.
        /// </summary>
        private void EndParagraph()
        {
            _structure.Append(_inline);
            _inline.Clear();
            _paragraphHasText = false;
        }

        private void FlushStructure()
        {
            EndParagraph();
            if (_structure.Length == 0)
            {
                return;
            }
            var structure = PropertiesFactory.CreateStructureTagProperties(_structure.ToString());
            structure.DisplayText = DisplayText(structure.TagContent);
            Output.StructureTag(structure);
            _structure.Clear();
        }

        /// <summary>
        /// The character style a change of style applies, else the name of the markup's last element.
        /// </summary>
        private static string DisplayText(string markup)
        {
            var style = AppliedCharacterStyle.Matches(markup);
            if (style.Count > 0 && style[style.Count - 1].Groups[1].Value.Length > 0)
            {
                return style[style.Count - 1].Groups[1].Value.Replace("$ID/", string.Empty);
            }
            var names = ElementName.Matches(markup);
            return names.Count > 0 ? names[names.Count - 1].Groups[1].Value : markup.Trim();
        }
    }
}
