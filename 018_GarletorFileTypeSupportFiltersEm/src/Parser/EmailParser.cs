/*
 * Drives parsing of one email file through the framework's bilingual parser life cycle.
 * InitializeSettings and SetFileProperties must run before StartOfInput, since StartOfInput passes
 * the stored settings, file properties and factories into a new EmailFileParser. ParseNext then
 * sends the subject paragraph to Output and raises ProcessSubContent for the body. EndOfInput
 * completes Output and releases the loaded message.
 */
using System;
using System.Text;
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Licensers;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Email.Common;
using Garletor.FileTypeSupport.Filters.Email.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Email.Parser
{
    internal sealed class EmailParser : 
        AbstractBilingualFileTypeComponent,
        IBilingualParser,
        ISettingsAware,
        ISubContentPublisher
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private IFileProperties _fileProperties;
        private EmailFileParser _emailFileParser;
        private CommonSettings _commonSettings;
        private bool _isDisposed;

        public IDocumentProperties DocumentProperties { get; set; }
        public IBilingualContentHandler Output { get; set; }

        public event EventHandler<ProgressEventArgs> Progress;
        public event EventHandler<ProcessSubContentEventArgs> ProcessSubContent;

        public EmailParser()
        {
            // The license is loaded before any message is opened by the email library.
            EmailLicenser.LoadLicense();
            _garletorFrameworkService = new GarletorFrameworkService();
        }


        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
            // Both encodings are forced to UTF-8, so the body is later encoded as UTF-8 whatever
            // the file's own encoding.
            _fileProperties.FileConversionProperties.PreferredTargetEncoding = new Codepage(Encoding.UTF8);
            _fileProperties.FileConversionProperties.OriginalEncoding = new Codepage(Encoding.UTF8);
            // Registering the dependency file needs PropertiesFactory already in place.
            BuildDependencyFile();

            // Output is initialized only after the file properties are final, so it sees the UTF-8
            // encodings and the dependency entry; Output must be assigned before this call.
            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(_fileProperties);
        }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _commonSettings = new CommonSettings();
            _commonSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        public void StartOfInput()
        {
            _garletorFrameworkService.InitializeFactories(ItemFactory, PropertiesFactory);
            // Paragraph units go straight to Output, while body content goes through
            // PublishSubContent so it is raised as this parser's event.
            _emailFileParser = new EmailFileParser(
                _fileProperties,
                _garletorFrameworkService,
                _commonSettings,
                Output.ProcessParagraphUnit,
                PublishSubContent
            );
        }

        /// <summary>
        /// The whole file is handled in one call, which reports 0, 50 and 100 percent around the
        /// two extraction steps and then returns false.
        /// </summary>
        public bool ParseNext()
        {
            Progress?.Invoke(this, new ProgressEventArgs(0));
            _emailFileParser.ExtractSubject();

            Progress?.Invoke(this, new ProgressEventArgs(50));
            _emailFileParser.ExtractBody();

            Progress?.Invoke(this, new ProgressEventArgs(100));

            return false;
        }

        public void EndOfInput()
        {
            Output.FileComplete();
            Output.Complete();
            // Disposing here releases the loaded message as soon as output is complete; a later
            // Dispose call returns early.
            Dispose(true);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (_isDisposed)
            {
                return;
            }

            if (disposing)
            {
                _emailFileParser?.Dispose();
                _emailFileParser = null;
            }
            _isDisposed = true;
        }

        private void PublishSubContent(ProcessSubContentEventArgs eventArgs)
        {
            // Re-raises body content from EmailFileParser as this parser's ProcessSubContent
            // event, with this parser as sender.
            ProcessSubContent?.Invoke(this, eventArgs);
        }

        private void BuildDependencyFile()
        {
            var inputDocumentFilePath = _fileProperties.FileConversionProperties.InputFilePath;
            var dependencyFileProperties =
                PropertiesFactory.CreateDependencyFileProperties(inputDocumentFilePath);

            // The fixed ID registers the input file as a dependency expected for generation, with
            // its path kept as the original path.
            dependencyFileProperties.Id = "Email.DependencyFileId";
            dependencyFileProperties.OriginalFilePath = inputDocumentFilePath;
            dependencyFileProperties.ExpectedUsage = DependencyFileUsage.Generation;

            _fileProperties.FileConversionProperties.DependencyFiles.Add(dependencyFileProperties);
        }
    }
}
