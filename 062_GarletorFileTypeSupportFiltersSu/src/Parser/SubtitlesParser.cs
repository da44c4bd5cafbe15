/*
 * Turns a subtitle file into bilingual paragraph units by one of two paths: a line-oriented block
 * path for SubRip, WebVTT and SubViewer files, or an XML path for TTML-style files. StartOfInput
 * reads what InitializeSettings and SetFileProperties stored, so both must run before it.
 * StartOfInput opens the input and picks a reader and consumer by extension. ParseNext is then
 * called until it returns false, and EndOfInput finishes the output and releases the readers. Both
 * paths share one framework service and one output service, and each flushes the output service
 * when its reader runs out.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Common.Ttml;
using Garletor.FileTypeSupport.Filters.Subtitles.Constants;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.SubRip;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.SubViewer;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Ttml;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt;
using Garletor.FileTypeSupport.Filters.Subtitles.Processors;
using Garletor.FileTypeSupport.Filters.Subtitles.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser
{
    internal sealed class SubtitlesParser
        : AbstractBilingualFileTypeComponent,
            IBilingualParser,
            INativeContentCycleAware,
            ISettingsAware
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly GarletorOutputService _garletorOutputService;
        private readonly WhitespaceProcessor _whitespaceProcessor;
        private readonly LineBreakProcessor _lineBreakProcessor;
        /// <summary>
        /// Created in StartOfInput for the XML path only. It holds the frame, sub-frame and tick
        /// rates used to set up timestamp helpers, and the last end time that later paragraphs
        /// without begin or end fall back on.
        /// </summary>
        private TtmlParserContext _ttmlParserContext;
        /// <summary>
        /// Built from settings in InitializeSettings and handed to the TTML reader, then used on
        /// every TTML paragraph, so it must exist before StartOfInput takes the XML path.
        /// </summary>
        private WhitespaceNormalizationHelper _whitespaceNormalizationHelper;

        public IDocumentProperties DocumentProperties { get; set; }

        public IBilingualContentHandler Output { get; set; }

        private IFileProperties _fileProperties;
        /// <summary>
        /// Set only for non-TTML extensions; it stays null on the XML path and is set back to null
        /// by Dispose.
        /// </summary>
        private SubtitleBlockReader _blockReader;
        /// <summary>
        /// Chosen by extension in StartOfInput; it receives every block the block reader returns.
        /// </summary>
        private IConsumer<Block> _blockConsumer;
        /// <summary>
        /// Non-null only on the XML path; ParseNext uses its presence to decide which path runs.
        /// </summary>
        private SubtitleTtmlReader _ttmlReader;
        /// <summary>
        /// Copied from the common settings and passed to the output service in StartOfInput.
        /// </summary>
        private bool _processLineBreaks;

        public event EventHandler<ProgressEventArgs> Progress;

        /// <summary>
        /// The framework service is shared by the output service and the line-break processor, but
        /// it only receives the item and properties factories later, in StartOfInput.
        /// </summary>
        public SubtitlesParser()
        {
            _garletorFrameworkService = new GarletorFrameworkService();
            _garletorOutputService = new GarletorOutputService(_garletorFrameworkService);

            _lineBreakProcessor = new LineBreakProcessor(_garletorFrameworkService);
            _whitespaceProcessor = new WhitespaceProcessor();
        }

        /// <summary>
        /// Reads two settings groups from the same bundle and configuration id: the line-break
        /// switch, and the whitespace settings, which are wrapped in a helper for the TTML path.
        /// </summary>
        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            var commonSettings = new CommonSettings();
            commonSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            _processLineBreaks = commonSettings.ProcessLineBreaks;

            var setting = new SubtitlesWhitespaceSettings();
            setting.PopulateFromSettingsBundle(settingsBundle, configurationId);
            _whitespaceNormalizationHelper = new WhitespaceNormalizationHelper(setting);

        }

        /// <summary>
        /// The dependency is registered straight away, which needs PropertiesFactory from the base
        /// component to be available at this point.
        /// </summary>
        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
            AddSourceFileAsDependency();
        }

        /// <summary>
        /// Output gets its document and file properties before the framework factories and the
        /// output service are set up.
        /// </summary>
        public void StartOfInput()
        {
            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(_fileProperties);

            _garletorFrameworkService.InitializeFactories(PropertiesFactory, ItemFactory);
            _garletorOutputService.Initialize(Output, _fileProperties.FileConversionProperties, _processLineBreaks);

            // The file length is passed to the progress reporter as the total size of the input.
            var fileInfo = new System.IO.FileInfo(_fileProperties.FileConversionProperties.InputFilePath);
            var totalFileSize = fileInfo.Length;

            // The extension is lower-cased with the invariant culture, so ".SRT" is treated like
            // ".srt". Files with a TTML extension get no text stream; they are read below through
            // an XmlReader instead.
            if (!TtmlConstants.TtmlExtensions.Contains(fileInfo.Extension.ToLower(CultureInfo.InvariantCulture)))
            {
                // Uses the file's original encoding when one is known and UTF-8 otherwise.
                // Byte-order-mark detection is off, so the chosen encoding is applied as given.
                var inputStream = new System.IO.StreamReader(_fileProperties.FileConversionProperties.InputFilePath,
                    _fileProperties.FileConversionProperties.OriginalEncoding?.Encoding ?? System.Text.Encoding.UTF8, false);

                var progressReporter = new SubtitlesProgressReporter(Progress, totalFileSize);
                _blockReader = new SubtitleBlockReader(inputStream, progressReporter);
            }

            // Picks the consumer for the block path, and any unlisted extension falls back to the
            // WebVTT consumer. The TTML cases set up the XML reader and its context instead of a
            // consumer.
            switch (fileInfo.Extension.ToLower(CultureInfo.InvariantCulture))
            {
                case ".srt":
                    _blockConsumer = new SubRipBlockConsumer(_garletorOutputService, _garletorFrameworkService);
                    break;
                case ".vtt":
                    _blockConsumer = new VttBlockConsumer(_garletorFrameworkService, _garletorOutputService);
                    break;
                case ".sub":
                case ".sbv":
                    _blockConsumer = new SubViewerBlockConsumer(_garletorOutputService, _garletorFrameworkService);
                    break;
                case ".ttml":
                case ".dfxp":
                case ".xml":
                    // One XmlReader instance is shared by the parser context and the TTML reader.
                    var xmlReader = XmlReader.Create(_fileProperties.FileConversionProperties.InputFilePath, new XmlReaderSettings());
                    _ttmlParserContext = new TtmlParserContext(xmlReader);
                    _ttmlReader = new SubtitleTtmlReader(xmlReader, _garletorFrameworkService, _ttmlParserContext, _whitespaceNormalizationHelper);
                    break;
                default:
                    _blockConsumer = new VttBlockConsumer(_garletorFrameworkService, _garletorOutputService);
                    break;
            }
        }

        /// <summary>
        /// Returns true while content remains, and takes the XML path whenever a TTML reader was
        /// created.
        /// </summary>
        public bool ParseNext()
        {
            if (_ttmlReader != null)
            {
                return ParseParagraphNode();
            }

            return ParseBlock();
        }

        /// <summary>
        /// A null block means the input is exhausted: the output service is flushed, and returning
        /// false ends the parse loop.
        /// </summary>
        public bool ParseBlock()
        {
            var block = _blockReader.Read();
            if (block == null)
            {
                _garletorOutputService.Flush();
                return false;
            }

            _blockConsumer.Consume(block);

            return true;
        }

        /// <summary>
        /// Reads one paragraph node and fills in any missing timing. It then builds a paragraph
        /// unit, runs whitespace processing and then line-break processing on it, and hands the
        /// result to the output service.
        /// </summary>
        public bool ParseParagraphNode()
        {
            var paragraphNode = _ttmlReader.Read();
            if (paragraphNode == null)
            {
                _garletorOutputService.Flush();
                return false;
            }
            // A fresh timestamp helper is set up for each paragraph from the rates held in the
            // parser context.
            var ttmlTimeStampsUtils = new TtmlTimeStampsUtils();
            ttmlTimeStampsUtils.Setup(_ttmlParserContext.SubFrameRate,
                                      _ttmlParserContext.FrameRate,
                                      _ttmlParserContext.FrameMultiplier,
                                      _ttmlParserContext.TickRate);
            // Duration is resolved first, so that an End derived from it is the value recorded as
            // the last end time just below.
            if (paragraphNode.AttributesOfNode.Dur != null)
            {
                ComputeTimeStampsWithDuration(ttmlTimeStampsUtils, paragraphNode.AttributesOfNode);
            }

            // Remembered for following paragraphs that carry only a duration.
            if (paragraphNode.AttributesOfNode.End != null)
            {
                _ttmlParserContext.LastEndTimeStamp = paragraphNode.AttributesOfNode.End;
            }

            // Begin and end are converted from TTML notation into the plugin's own timestamp
            // format.
            var sourceTimingForEachParagraph = new Tuple<string, string>
                (
                    ttmlTimeStampsUtils.ConvertToPluginFormat(paragraphNode.AttributesOfNode.Begin),
                    ttmlTimeStampsUtils.ConvertToPluginFormat(paragraphNode.AttributesOfNode.End)
                    );
            var paragraph = _garletorFrameworkService.CreateSubtitleTtmlParagraphUnit(paragraphNode, sourceTimingForEachParagraph);
            // Whitespace metadata, including whether xml:space preserve was set on the paragraph
            // element, is attached before the two processors run.
            _whitespaceNormalizationHelper.SetWhitespaceProcessingMetadata(paragraph, paragraphNode.XmlSpacePreserveExistsInParagraphElement);
            paragraph = _whitespaceProcessor.ProcessParagraphUnit(paragraph);
            paragraph = _lineBreakProcessor.ProcessParagraphUnit(paragraph);
            _garletorOutputService.ProcessParagraphUnit(paragraph);
            return true;
        }

        /// <summary>
        /// When a duration is present, fills in whichever of Begin and End is missing; when both
        /// are already set, nothing changes. The arithmetic is done in seconds, and the result is
        /// written back through TimeElements.
        /// </summary>
        private void ComputeTimeStampsWithDuration(TtmlTimeStampsUtils ttmlTimeStampsUtils, AttributesModel attributesModel)
        {
            // End minus duration gives Begin: an end of 00:00:05 with a duration of 2s yields a
            // begin of 00:00:03.
            if (attributesModel.Begin == null && attributesModel.End != null)
            {
                var endTimeStamps = ttmlTimeStampsUtils.ConvertToTimeElements(attributesModel.End);
                var durationTimeStamps = ttmlTimeStampsUtils.ConvertToTimeElements(attributesModel.Dur);
                var endTimeStampsInSeconds = endTimeStamps.ToSeconds();
                var durationTimeStampsInSeconds = durationTimeStamps.ToSeconds();
                var firstTimeStampsInSeconds = endTimeStampsInSeconds - durationTimeStampsInSeconds;
                ttmlTimeStampsUtils.ConvertSecondsTo(firstTimeStampsInSeconds, out int hours, out int minutes, out int seconds, out double milliseconds);
                var newTimeStamp = new TimeElements(hours, minutes, seconds, milliseconds);
                attributesModel.Begin = newTimeStamp.ToMetadata();
            }
            else if (attributesModel.Begin != null && attributesModel.End == null)
            {
                // Begin plus duration gives End: a begin of 00:00:10 with a duration of 2s yields
                // an end of 00:00:12.
                var beginTimeStamps = ttmlTimeStampsUtils.ConvertToTimeElements(attributesModel.Begin);
                var durationTimeStamps = ttmlTimeStampsUtils.ConvertToTimeElements(attributesModel.Dur);
                var beginTimeStampsInSeconds = beginTimeStamps.ToSeconds();
                var durationTimeStampsInSeconds = durationTimeStamps.ToSeconds();
                var lastTimeStampInSeconds = beginTimeStampsInSeconds + durationTimeStampsInSeconds;
                ttmlTimeStampsUtils.ConvertSecondsTo(lastTimeStampInSeconds, out int hours, out int minutes, out int seconds, out double milliseconds);
                var newTimeStamp = new TimeElements(hours, minutes, seconds, milliseconds);
                attributesModel.End = newTimeStamp.ToMetadata();
            }
            else if (attributesModel.Begin == null && attributesModel.End == null)
            {
                // With neither set, the paragraph starts at the previous paragraph's end and lasts
                // for the duration. A last end of 12s and a duration of 3s give a begin of 12s and
                // an end of 15s.
                var durationTimeStamps = ttmlTimeStampsUtils.ConvertToTimeElements(attributesModel.Dur);
                var lastEndTimeStamp = ttmlTimeStampsUtils.ConvertToTimeElements(_ttmlParserContext.LastEndTimeStamp);
                var durationTimeStampsInSeconds = durationTimeStamps.ToSeconds();
                var lastEndTimeStampsInSeconds = lastEndTimeStamp.ToSeconds();
                var lastTimeStampInSeconds = durationTimeStampsInSeconds + lastEndTimeStampsInSeconds;
                ttmlTimeStampsUtils.ConvertSecondsTo(lastTimeStampInSeconds, out int hours, out int minutes, out int seconds, out double milliseconds);
                var newTimeStamp = new TimeElements(hours, minutes, seconds, milliseconds);
                attributesModel.End = newTimeStamp.ToMetadata();
                attributesModel.Begin = lastEndTimeStamp.ToMetadata();
            }
        }

        /// <summary>
        /// Completes the file and then the whole output, drops the block consumer and releases the
        /// readers.
        /// </summary>
        public void EndOfInput()
        {
            Output.FileComplete();
            Output.Complete();

            _blockConsumer = null;

            Dispose();
        }

        /// <summary>
        /// The readers are set to null after disposal, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            _blockReader?.Dispose();
            _ttmlReader?.Dispose();

            _blockReader = null;
            _ttmlReader = null;
        }

        /// <summary>
        /// Records the input file as a dependency used at generation time, with its path and its
        /// last write time in UTC.
        /// </summary>
        private void AddSourceFileAsDependency()
        {
            var filePath = _fileProperties.FileConversionProperties.InputFilePath;
            //describing a dependency
            IDependencyFileProperties dependencyFileProperties = PropertiesFactory.CreateDependencyFileProperties(filePath);
            dependencyFileProperties.Id = "Subtitles.DependencyFileId";
            dependencyFileProperties.OriginalFilePath = _fileProperties.FileConversionProperties.InputFilePath;
            dependencyFileProperties.OriginalLastChangeDate = new System.IO.FileInfo(filePath).LastWriteTimeUtc;
            dependencyFileProperties.ExpectedUsage = DependencyFileUsage.Generation;
            _fileProperties.FileConversionProperties.DependencyFiles.Add(dependencyFileProperties);
        }
    }
}
