/*
 * Writes the original page back out in order, using a cursor over the tokenized entities
 * (_position, _entityIndex, _entityRouted) as shared state. SetFileProperties must run before the
 * other calls, because it reads and tokenizes the page, resets the cursor, and builds the router
 * and the output. Each paragraph unit copies the page up to its recorded start, writes its
 * translation, then skips to its recorded end. Entities copied along the way go through the
 * router, whose routes can write translated embedded content from the cache in place of the
 * original slice. FileComplete copies the rest and writes the file with the chosen BOM.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Html.HtmlParserImpl;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Context;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.Html.Parser;
using Garletor.FileTypeSupport.Filters.Html.Routes.Parser;
using Garletor.FileTypeSupport.Filters.Html.Routes.Writer;
using Garletor.FileTypeSupport.Filters.Html.Services;
using Garletor.FileTypeSupport.Filters.Html.Services.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Html.Settings.Writer;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Integration.QuickInserts;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Html.Writer
{
    /// <summary>
    /// Writes the translated page: the original (the parser's dependency file) is read again, and each paragraph
    /// unit's translation takes the place of the span it came from; the rest of the page is written as it stands, its
    /// entities sent through the writer's routes (which put the translated embedded content in place) and its language
    /// attributes changed as the writer settings say. Text is written with the references the entity settings ask for,
    /// tags as they were read, and the quick inserts a translator added as their HTML elements. The page keeps its
    /// encoding; its byte order mark is kept, added or removed as the settings say.
    /// </summary>
    internal class HtmlFileWriter : AbstractBilingualFileTypeComponent, IBilingualWriter, ISettingsAware, ISubContentAware
    {
        /// <summary>
        /// Group 1 keeps the white space, name, equals sign and opening quote, and group 2 is the
        /// value up to a quote, white space or "&gt;". For example, ' lang="en-US"' gives ' lang="'
        /// and 'en-US'. A name such as data-lang is not matched, because white space must come
        /// right before it.
        /// </summary>
        private static readonly Regex LanguageAttribute = new Regex(@"(\s(?:xml:)?lang\s*=\s*[""']?)([^""'\s>]*)", RegexOptions.IgnoreCase);

        private readonly string _fileTypeId;
        /// <summary>
        /// Holds translated embedded content that arrives through AddSubContent, for the writer
        /// routes to write.
        /// </summary>
        private readonly EmbeddedContentCache _embeddedContentCache = new EmbeddedContentCache();
        /// <summary>
        /// Shared by the processing and collecting routes, and read by WritePageUpTo to tell
        /// whether the cursor is inside embedded content.
        /// </summary>
        private readonly EmbeddedContentProcessingContext _embeddedContentContext = new EmbeddedContentProcessingContext();
        private readonly QuickInsertReplacementService _quickInserts = new QuickInsertReplacementService(new QuickInsertDefinitionsManager());
        private SettingsContext _settings;
        private INativeOutputFileProperties _outputProperties;
        /// <summary>
        /// All output is collected here and written to disk only in FileComplete.
        /// </summary>
        private StringWriter _output;
        private EntityRouter _router;
        private EntityConversionService _encoder;
        private string _html;
        private List<Entity> _entities;
        private Encoding _encoding;
        private bool _hadByteOrderMark;
        /// <summary>
        /// Character offset in _html up to which the page has been written or skipped. It can stop
        /// inside an entity when a paragraph unit starts or ends there.
        /// </summary>
        private int _position;
        private int _entityIndex;
        /// <summary>
        /// Whether the entity at _entityIndex has already been routed, so an entity split across
        /// calls is routed once.
        /// </summary>
        private bool _entityRouted;
        private Language _sourceLanguage;
        private Language _targetLanguage;

        public HtmlFileWriter(string fileTypeId)
        {
            _fileTypeId = fileTypeId;
            _settings = new SettingsContext(fileTypeId);
        }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            // A new context drops any settings loaded before. Only these four groups are read from
            // the bundle.
            _settings = new SettingsContext(_fileTypeId);
            foreach (var settings in new FileTypeSettingsBase[]
            {
                _settings.HtmlParserSettings, _settings.EmbeddedContentSettings, _settings.HtmlEntitySettings,
                _settings.WriterSettings
            })
            {
                settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            }
        }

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
            var conversionProperties = fileInfo.FileConversionProperties;
            var originalFilePath = GetOriginalFilePath(conversionProperties);
            _html = HtmlPage.Read(originalFilePath, conversionProperties.OriginalEncoding, out _encoding);
            using (var stream = File.OpenRead(originalFilePath))
            {
                var preamble = _encoding.GetPreamble();
                var start = new byte[preamble.Length];
                // The preamble is compared byte for byte with the start of the file. An encoding
                // without a preamble, or a file shorter than the preamble, counts as having no
                // BOM.
                _hadByteOrderMark = preamble.Length > 0 && stream.Read(start, 0, start.Length) == start.Length && start.SequenceEqual(preamble);
            }
            // The cursor is reset here, so writing restarts at the first entity for each file.
            _entities = HtmlTokenizer.Tokenize(_html);
            _position = 0;
            _entityIndex = 0;
            _entityRouted = false;
            _sourceLanguage = conversionProperties.SourceLanguage;
            _targetLanguage = conversionProperties.TargetLanguage;
            _encoder = new EntityConversionService(_settings.HtmlEntitySettings);
            _output = new StringWriter(CultureInfo.InvariantCulture);
            var commonContext = new CommonContext { EmbeddedContentSettings = _settings.EmbeddedContentSettings };
            // Every route gets the same output writer, cache and contexts, so what one route
            // records, the others and WritePageUpTo see. The enabling check is passed as a
            // function, which reads the settings each time it is called.
            var conditionMatching = new ConditionMatchingService(_settings.HtmlParserSettings);
            // The processing route opens the embedded element before the collecting route takes its start tag.
            _router = new EntityRouter(true,
                () => _settings.EmbeddedContentSettings.ProcessContentWithConfiguredRules || _settings.EmbeddedContentSettings.ServerSideScriptAsEmbeddedContent,
                new EmbeddedContentWriterProcessingRoute(conditionMatching, commonContext, _embeddedContentContext, _output, _embeddedContentCache),
                new ServerSideScriptAsEmbeddedContentWriterRoute(commonContext, _embeddedContentCache, _output),
                new EmbeddedContentCollectingRoute(_embeddedContentContext));
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Only a unit whose context carries the content start key can be placed. Other units
            // write nothing here, and their page text is copied by later WritePageUpTo calls.
            var context = paragraphUnit.Properties.Contexts?.Contexts.FirstOrDefault(c => c.MetaDataContainsKey(HtmlFileParser.ContentStart));
            if (paragraphUnit.IsStructure || context == null)
            {
                return;
            }

            // Offsets into _html recorded by the parser. For example, start 120 and end 180 copies
            // the page up to 120, writes the translation, then moves the cursor to 180 without
            // copying.
            var start = int.Parse(context.GetMetaData(HtmlFileParser.ContentStart), CultureInfo.InvariantCulture);
            var end = int.Parse(context.GetMetaData(HtmlFileParser.ContentEnd), CultureInfo.InvariantCulture);
            WritePageUpTo(start);
            // A missing or empty target falls back to the source, so an untranslated unit is
            // written with its original content.
            var isTarget = paragraphUnit.Target != null && paragraphUnit.Target.Count > 0;
            WriteContent(isTarget ? paragraphUnit.Target : paragraphUnit.Source);
            // Units must arrive in page order. A start that lies behind the cursor copies nothing,
            // because the cursor only moves forward.
            SkipPageUpTo(end);
        }

        public void AddSubContent(Stream subContentStream)
        {
            // Uses a BOM found in the stream, else reads UTF-8. Each stream adds one entry to the
            // cache.
            using (var reader = new StreamReader(subContentStream, Encoding.UTF8, true))
            {
                _embeddedContentCache.Add(reader.ReadToEnd());
            }
        }

        public void FileComplete()
        {
            // Copies whatever follows the last paragraph unit.
            WritePageUpTo(_html.Length);
            var outputFilePath = _outputProperties.OutputFilePath;
            // Creates the output folder when it is missing. The full path keeps GetDirectoryName
            // from returning an empty string for a bare file name.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(outputFilePath)));
            var encoding = _encoding;
            // Only UTF-8 is adjusted; any other encoding is written with its own preamble.
            // AddIfNotPresent always writes a BOM, DontAddIfNotPresent keeps the original's BOM,
            // and any other value writes none.
            if (encoding is UTF8Encoding)
            {
                var byteOrderMark = _settings.WriterSettings.BomHandling == Utf8BomHandling.AddIfNotPresent
                    || (_settings.WriterSettings.BomHandling == Utf8BomHandling.DontAddIfNotPresent && _hadByteOrderMark);
                encoding = new UTF8Encoding(byteOrderMark);
            }
            File.WriteAllText(outputFilePath, _output.ToString(), encoding);
            // Reports the encoding actually used back to the output properties.
            _outputProperties.Encoding = new Codepage(encoding);
        }

        public void Complete()
        {
        }

        public void Dispose()
        {
            _output?.Dispose();
        }

        /// <summary>
        /// Writes the page as it stands from where the writer is up to the position, each entity through the routes.
        /// </summary>
        private void WritePageUpTo(int position)
        {
            // Stops at the requested position or after the last entity, whichever comes first.
            while (_position < position && _entityIndex < _entities.Count)
            {
                var entity = _entities[_entityIndex];
                var entityEnd = EntityEnd(_entityIndex);
                var writtenByRoute = false;
                var skip = false;
                // On the first visit to an entity it is routed, and the embedded state before and
                // after routing decides whether a route wrote it or it lies inside embedded
                // content.
                if (!_entityRouted)
                {
                    _entityRouted = true;
                    var wasInsideEmbeddedContent = _embeddedContentContext.IsInsideEmbeddedContent;
                    _router.Route(entity, IsNonHtmlContent(_entityIndex));
                    // An end tag that closes embedded content, and server-side script handled as
                    // embedded content, count as written by a route, so the original slice is not
                    // copied.
                    writtenByRoute = (wasInsideEmbeddedContent && !_embeddedContentContext.IsInsideEmbeddedContent && entity.EntityType == EntityType.EndTag)
                        || (_settings.EmbeddedContentSettings.ServerSideScriptAsEmbeddedContent && _settings.EmbeddedContentSettings.IsServerSideScriptHandledAsEmbeddedContent(entity));
                    // Entities that stay inside embedded content are dropped, because the
                    // translated content takes their place.
                    skip = wasInsideEmbeddedContent && _embeddedContentContext.IsInsideEmbeddedContent;
                }
                else
                {
                    // When the rest of a split entity is reached later, it is dropped inside
                    // embedded content unless it is a start tag.
                    skip = _embeddedContentContext.IsInsideEmbeddedContent && entity.EntityType != EntityType.StartTag;
                }

                var sliceEnd = Math.Min(entityEnd, position);
                if (!writtenByRoute && !skip)
                {
                    // Language attributes change only when the whole start tag goes out in one
                    // slice. A tag cut by a paragraph boundary is copied unchanged.
                    var wholeStartTag = entity.EntityType == EntityType.StartTag && _position == entity.Position && sliceEnd == entityEnd;
                    var slice = _html.Substring(_position, sliceEnd - _position);
                    _output.Write(wholeStartTag ? ChangeLanguage(slice) : slice);
                }
                Advance(sliceEnd, entityEnd);
            }
        }

        /// <summary>
        /// Moves past the span a paragraph unit's translation took the place of.
        /// </summary>
        private void SkipPageUpTo(int position)
        {
            // Moves the cursor without writing or routing, so entities passed over entirely are
            // never routed. An entity left partly skipped keeps its routed flag, so the next
            // WritePageUpTo routes it only if that has not happened yet.
            while (_position < position && _entityIndex < _entities.Count)
            {
                var entityEnd = EntityEnd(_entityIndex);
                Advance(Math.Min(entityEnd, position), entityEnd);
            }
        }

        private void Advance(int position, int entityEnd)
        {
            // The entity index advances only when the position reaches the entity's end, which
            // lets one entity be split between calls.
            _position = position;
            if (_position >= entityEnd)
            {
                _entityIndex++;
                _entityRouted = false;
            }
        }

        /// <summary>
        /// Entities are contiguous: each one ends where the next begins, and the last one ends at
        /// the end of the page.
        /// </summary>
        private int EntityEnd(int index) => index + 1 < _entities.Count ? _entities[index + 1].Position : _html.Length;

        private bool IsNonHtmlContent(int index)
        {
            // True only for text that directly follows a start tag whose name the tokenizer
            // reports as having raw text content.
            return _entities[index].EntityType == EntityType.Text && index > 0 && _entities[index - 1].EntityType == EntityType.StartTag
                && HtmlTokenizer.HasRawTextContent(_entities[index - 1].Name);
        }

        /// <summary>
        /// The lang and xml:lang attributes of a start tag name the target language: those that name the source language
        /// (or its language without the region), or all of them, as the settings say.
        /// </summary>
        private string ChangeLanguage(string startTag)
        {
            var handling = _settings.WriterSettings.LanguageHandling;
            // Attributes are left unchanged when the setting says so or when there is no valid
            // target language.
            if (handling == XmlLanguageHandling.DoNotChange || _targetLanguage == null || !_targetLanguage.IsValid)
            {
                return startTag;
            }

            return LanguageAttribute.Replace(startTag, match =>
            {
                var value = match.Groups[2].Value;
                var source = _sourceLanguage?.IsoAbbreviation;
                // For example, with source en-US, lang="en-US" and lang="EN" both match, because
                // case is ignored. lang="fr" is kept unless the handling is AlwaysChangeToTarget.
                var matchesSource = source != null && (string.Equals(value, source, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(value, source.Split('-')[0], StringComparison.OrdinalIgnoreCase));
                return handling == XmlLanguageHandling.AlwaysChangeToTarget || matchesSource
                    ? match.Groups[1].Value + _targetLanguage.IsoAbbreviation
                    : match.Value;
            });
        }

        private void WriteContent(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (var item in container)
            {
                switch (item)
                {
                    case IText text:
                        // Text is encoded as the entity settings ask, while tag content is written
                        // exactly as it was read.
                        _output.Write(_encoder.Encode(text.Properties.Text));
                        break;
                    case IPlaceholderTag placeholder:
                        _output.Write(placeholder.TagProperties.TagContent);
                        break;
                    case ITagPair tagPair:
                        WriteTagPair(tagPair);
                        break;
                    case ILockedContent lockedContent:
                        // Locked content is written as its inner content, with nothing around it.
                        WriteContent(lockedContent.Content);
                        break;
                    case ISegment segment when segment.Count == 0:
                        // A segment left untranslated is written with its source.
                        WriteContent(segment.ParentParagraphUnit.GetSourceSegment(segment.Properties.Id));
                        break;
                    // Any other container, including a segment that has content, is written by
                    // recursion.
                    case IAbstractMarkupDataContainer inner:
                        WriteContent(inner);
                        break;
                }
            }
        }

        private void WriteTagPair(ITagPair tagPair)
        {
            var found = new TagPairFound(tagPair);
            // Only a tag pair with empty start tag text that is a known quick insert is replaced.
            // Its content goes between the replacement's start and end tags.
            if (string.IsNullOrEmpty(tagPair.StartTagProperties.TagContent) && _quickInserts.IsKnownQuickInsert(found))
            {
                var replacement = _quickInserts.GetReplacementForQuickInsert(found).Tag;
                _output.Write(replacement.StartTagProperties.TagContent);
                WriteContent(tagPair);
                _output.Write(replacement.EndTagProperties.TagContent);
                return;
            }

            _output.Write(tagPair.StartTagProperties.TagContent);
            WriteContent(tagPair);
            // The end tag may be missing, and writing a null string writes nothing.
            _output.Write(tagPair.EndTagProperties?.TagContent);
        }

        private static string GetOriginalFilePath(IPersistentFileConversionProperties properties)
        {
            // The page is looked for in this order: the dependency file at its current path, then
            // at its original path, then the conversion's original or input file. If none exists,
            // the exception stops the writing.
            var dependencyFile = properties.DependencyFiles.FirstOrDefault(file => file.Id == HtmlFileParser.DependencyFileId);
            if (dependencyFile != null && dependencyFile.FileExists)
            {
                return dependencyFile.CurrentFilePath;
            }
            if (dependencyFile != null && File.Exists(dependencyFile.OriginalFilePath))
            {
                return dependencyFile.OriginalFilePath;
            }
            var original = properties.OriginalFilePath ?? properties.InputFilePath;
            if (!File.Exists(original))
            {
                throw new FileTypeSupportException("The original page of the translation cannot be found: " + original);
            }
            return original;
        }
    }
}
