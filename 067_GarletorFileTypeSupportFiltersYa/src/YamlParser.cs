/*
 * Reads a YAML input file and turns it into bilingual paragraph units. The host calls
 * InitializeSettings and SetFileProperties first, then StartOfInput, which opens the file and
 * wires a YamlFileParser, two publishers and an extraction service together. ParseNext runs the
 * whole extraction in one pass, sending paragraph units to Output and embedded content through
 * ProcessSubContent. EndOfInput completes the output and releases the parser.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.Yaml.Parser;
using Garletor.FileTypeSupport.Filters.Yaml.Parser.ExtractionService;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Yaml
{
    internal sealed class YamlParser : AbstractBilingualFileTypeComponent, IBilingualParser, INativeContentCycleAware, ISettingsAware
    {
        /// <summary>
        /// Shared with the paragraph unit publisher and used here to create file comments; its
        /// factories are set in StartOfInput, before either use.
        /// </summary>
        private readonly GarletorFrameworkService _garletorFrameworkService;

        private IFileProperties _fileProperties;
        private ParserSettings _parserSettings;
        private EmbeddedContentSettings _embeddedContentSettings;
        private YamlFileParser _yamlFileParser;
        private IExtractionService _extractionService;
        /// <summary>
        /// Input size in bytes, used as the denominator for progress percentages.
        /// </summary>
        private int _fileSize;
        /// <summary>
        /// Highest percentage sent so far, so that progress events between the 0 and 100 from
        /// ParseNext only go up.
        /// </summary>
        private byte _lastReportedProgress;

        public YamlParser()
            => _garletorFrameworkService = new GarletorFrameworkService();

        #region IBilingualParser

        public IDocumentProperties DocumentProperties { get; set; }

        public IBilingualContentHandler Output { get; set; }

        /// <summary>
        /// Output must already be set. The input file is registered as a dependency before the
        /// properties reach Output, so that the writer can reopen the original file through that
        /// entry.
        /// </summary>
        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
            BuildDependencyFile();
            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(_fileProperties);
        }

        #endregion

        #region ISettingsAware

        /// <summary>
        /// Must run before StartOfInput, which reads both settings objects.
        /// </summary>
        public void InitializeSettings(Garletor.Core.Settings.ISettingsBundle settingsBundle, string configurationId)
        {
            _embeddedContentSettings = new EmbeddedContentSettings();
            _embeddedContentSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            _parserSettings = new ParserSettings();
            _parserSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        #endregion

        #region INativeContentCycleAware

        public void StartOfInput()
        {
            _garletorFrameworkService.InitializeFactories(ItemFactory, PropertiesFactory);
            _fileSize = (int)(new FileInfo(_fileProperties.FileConversionProperties.InputFilePath).Length);
            // False turns off byte-order-mark detection, so the reader uses the encoding recorded
            // in the file properties, or UTF-8 when none is recorded.
            var input = new StreamReader(_fileProperties.FileConversionProperties.InputFilePath, _fileProperties.FileConversionProperties.OriginalEncoding?.Encoding ?? System.Text.Encoding.UTF8, false);
            _yamlFileParser = new YamlFileParser(input);
            // The publishers chain the callbacks: embedded content goes out through
            // PublishSubContent, and finished paragraph units go out through OutputParagraphUnit.
            var embeddedContentPublisher = new EmbeddedContentPublisher(_embeddedContentSettings, PublishSubContent);
            var paragraphUnitPublisher = new ParagraphUnitPublisher(_garletorFrameworkService, embeddedContentPublisher, OutputParagraphUnit);
            // The extraction mode picks the strategy: ExtractAll extracts every string, and any
            // other mode applies the configured rules.
            if (_parserSettings.ExtractionMode == ParserExtractionMode.ExtractAll)
                _extractionService = new AllStringsExtractionService(_yamlFileParser, paragraphUnitPublisher, AddFileLevelComment, _parserSettings);
            else
                _extractionService = new RuleBasedExtractionService(_yamlFileParser, paragraphUnitPublisher, AddFileLevelComment, _parserSettings.Rules);
        }

        public bool ParseNext()
        {
            _lastReportedProgress = 0;
            Progress?.Invoke(this, new ProgressEventArgs(0));

            // The extraction service drives the whole file in this single call, so the false
            // returned below tells the caller there is nothing left to parse.
            _extractionService.ExtractAll();

            Progress?.Invoke(this, new ProgressEventArgs(100));

            return false;
        }

        public void EndOfInput()
        {
            Output.FileComplete();
            Output.Complete();
            // Dispose sets the parser field to null, so a second call does nothing.
            Dispose();
        }

        public event EventHandler<ProgressEventArgs> Progress;

        #endregion

        #region Others

        public event EventHandler<ProcessSubContentEventArgs> ProcessSubContent;

        public void Dispose()
        {
            _yamlFileParser?.Dispose();
            _yamlFileParser = null;
        }

        #endregion

        #region HLP

        private void OutputParagraphUnit(IParagraphUnit paragraphUnit, int positionInSourceFile)
        {
            Output.ProcessParagraphUnit(paragraphUnit);
            ReportProgressIfNeeded(positionInSourceFile);
        }

        private void BuildDependencyFile()
        {
            var filePath = _fileProperties.FileConversionProperties.InputFilePath;
            var fileProperties = PropertiesFactory.CreateDependencyFileProperties(filePath);
            // YamlWriter.GetSourceFilePath searches for this exact Id to find the original file,
            // so the two strings must stay equal.
            fileProperties.Id = "Yaml.DependencyFileId";
            fileProperties.OriginalFilePath = filePath;
            fileProperties.ExpectedUsage = DependencyFileUsage.Extraction;

            _fileProperties.FileConversionProperties.DependencyFiles.Add(fileProperties);
        }

        private void ReportProgressIfNeeded(int currentPosition)
        {
            // For example, a 2000-byte file at position 1000 gives round(100*1000/2000) = 50. At
            // position 2000 it gives 100, which is capped to 99 so that only ParseNext reports
            // 100.
            var progress = Math.Min((byte)99, Convert.ToByte(Math.Round(100 * (double)currentPosition / _fileSize)));
            if (_lastReportedProgress < progress)
            {
                Progress?.Invoke(this, new ProgressEventArgs(progress));
                _lastReportedProgress = progress;
            }
        }

        private void AddFileLevelComment(string text)
        {
            // The comment collection is created lazily, on the first file-level comment.
            if (_fileProperties.Comments == null)
                _fileProperties.Comments = _garletorFrameworkService.CreateCommentProperties();

            _fileProperties.Comments.Add(_garletorFrameworkService.CreateComment(text));
        }

        private void PublishSubContent(ProcessSubContentEventArgs eventArgs)
            => ProcessSubContent?.Invoke(this, eventArgs);

        #endregion
    }
}
