/*
 * Background job that converts one native file into a bilingual document for preview. Execute
 * picks the best matching file type definition, creates an empty document through the factory, and
 * runs a converter that gets a segmentor, a source-to-target copier and segment renumbering before
 * Parse fills the document. The caller should read BilingualDocument and FileTypeName only after
 * the job completes. Every failure, including a user cancel raised from the progress handler, ends
 * in context.Cancel, and a message is shown for errors other than a cancel.
 */
using System;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Segmentation;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Filters;
using Garletor.FileTypeSupport.Framework.Core.Filters.Bilingual;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;
using Garletor.TranslationStudio;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.DesktopEditor.EditorApi;
// The file type information of the file type definitions (the file-type API), not the project API's.
using IFileTypeInformation = Garletor.FileTypeSupport.Framework.IntegrationApi.IFileTypeInformation;


namespace Garletor.TranslationStudio.Common.Files.Preview
{
    public class FilePreviewJobRequest : AbstractJobRequest
    {
        /// <summary>
        /// Set at the start of Execute and read by converter_Progress, so the progress handler
        /// relies on Execute having run first.
        /// </summary>
        private IJobExecutionContext _context;
        private readonly Language _sourceLanguage;
        private readonly IMessageService _messageService;
        private readonly IBilingualDocumentFactory _bilingualDocumentFactory;
        private readonly ILogger<FilePreviewJobRequest> _log;
        private readonly string _previewFilePath;
        private readonly IFileTypeManager _fileTypeManager;

        /// <summary>
        /// File type ids that start with one of these prefixes count as bilingual when choosing how
        /// the copier handles existing content.
        /// </summary>
        readonly string[] _bilingualIdPrefixes = { "TTX ", "Bilingual Excel ", "GARLETOR XLIFF ", "ITD v", "XLIFF ", "MemoQ v" };
        /// <summary>
        /// The same prefixes minus "Bilingual Excel ": for these types no source language is passed
        /// to the converter. A Bilingual Excel file therefore counts as bilingual for copying but
        /// still gets the caller's source language.
        /// </summary>
        readonly string[] _bilingualFitersWithLangugeSniffing = { "TTX ", "GARLETOR XLIFF ", "ITD v", "XLIFF ", "MemoQ v" };

        /// <summary>
        /// PreviewJobRequest ctor.
        /// Non-bilingual filters (SDLXLIFF, TTX, ITD etc.) will use the current file's settings. In addition, Excel files will use the given target language for preview.
        /// </summary>
        public FilePreviewJobRequest(IFileTypeManager fileTypeManager, string previewFilePath, Language sourceLanguage, IMessageService messageService, IBilingualDocumentFactory bilingualDocumentFactory, ILogger<FilePreviewJobRequest> log)
            : base(StringResources.PreviewConverting, true)
        {
            _fileTypeManager = fileTypeManager;
            _previewFilePath = previewFilePath;
            _sourceLanguage = sourceLanguage;
            _messageService = messageService;
            _bilingualDocumentFactory = bilingualDocumentFactory;
            _log = log;
        }
        /// <summary>
        /// Gets the BilingualDocument produced by the processing this request
        /// </summary>
        public IBilingualDocument BilingualDocument { get; private set; }

        public string FileTypeName { get; private set; }

        // This will be called by the JobService when the time comes
        public override void Execute(IJobExecutionContext context)
        {
            _context = context;
            try
            {
                // Progress goes to 1 at the start, 10 after the definition lookup, up to 90 during
                // parsing and 100 at the end.
                context.ReportProgress(1);
                var fileTypeDefinitionGuid = _fileTypeManager.GetBestMatchingFileTypeDefinition(_previewFilePath,null);
                // A null lookup result becomes an Exception with a localized message, which the
                // generic catch below shows as a warning.
                if (fileTypeDefinitionGuid == null)
                {
                    throw new Exception(StringResources.PreviewFile_Invalid);
                }
                var fileTypeInformation = fileTypeDefinitionGuid.First.FileTypeInformation;

                context.ReportProgress(10);
                BilingualDocument = _bilingualDocumentFactory.GetBilingualDocument();

                // Prefix match against the definition id; for example, an id starting with "XLIFF
                // " gives langSniffing true and a null requested language.
                var langSniffing = _bilingualFitersWithLangugeSniffing.Any(x => fileTypeInformation.FileTypeDefinitionId.Id.StartsWith(x));
                var requestSourceLanguage = langSniffing ? null : _sourceLanguage;

                // When requestSourceLanguage is null, the null-conditional passes a null culture;
                // the converter writes into the document's ContentInput.
                var converter = _fileTypeManager.GetConverterToBilingual(new[] { _previewFilePath }, BilingualDocument.ContentInput, null, requestSourceLanguage?.CultureInfo);
                converter.Progress += converter_Progress;
                converter.Message += converter_Message;
                // Processors are added in this order, before Parse: segmenting, copying source to
                // target, then renumbering segments.
                converter.AddBilingualProcessor(GetSegmentorProcessor());
                converter.AddBilingualProcessor(GetSourceCopierProcessor(fileTypeInformation));
                converter.AddBilingualProcessor(new SegmentRenumberingBilingualProcessor());
                converter.Parse();

                // The name comes from the definition id reported by the first extractor; First
                // throws if there is no extractor or no matching definition, which ends in the
                // generic catch.
                var fileTypeDefinitionId = converter.Extractors.First().FileConversionProperties.FileTypeDefinitionId;
                FileTypeName = _fileTypeManager.FileTypeDefinitions.First(x => x.FileTypeInformation.FileTypeDefinitionId.Id == fileTypeDefinitionId.Id).FileTypeInformation.FileTypeName.ToString();

                // The constructor's source language is assigned even when sniffing sent none to
                // the converter.
                BilingualDocument.DocumentProperties.SourceLanguage = _sourceLanguage;

                // Handlers are removed once parsing is done, so later converter events no longer
                // reach this job.
                converter.Message -= converter_Message;
                converter.Progress -= converter_Progress;
                context.ReportProgress(100);

            }
            catch (CancelException ex)
            {
                // A cancel thrown from converter_Progress lands here; it is logged and the job is
                // cancelled without showing any message.
                _log.LogDebug(ex, "Execution cancelled");
                context.Cancel();
            }

            catch (Exception ex)
            {
                // Errors whose text contains this phrase get an information notice about secure
                // files; all others show their own message as a warning. Either way the job is
                // cancelled, so the dialog reports failure.
                if (ex.Message.Contains("Attempting to read encrypted file"))
                {
                    _messageService.ShowInformation(StringResources.AttemptToOpenSecureFile);
                }
                else
                {
                    _messageService.ShowWarning(ex.Message);
                }

                _log.LogDebug(ex, "Preview job execution: generic error");

                context.Cancel();
            }
        }

        
        private SourceToTargetCopier GetSourceCopierProcessor(IFileTypeInformation fileTypeInfo)
        {
            // For example, an id starting with "TTX " selects NativeSourceToNativeTarget, while an
            // id matching no prefix selects CopyTranslation.
            var bilingualFilter = _bilingualIdPrefixes.Any(x => fileTypeInfo.FileTypeDefinitionId.Id.StartsWith(x));
            return new SourceToTargetCopier(bilingualFilter
                ? ExistingContentHandling.NativeSourceToNativeTarget
                : ExistingContentHandling.CopyTranslation);
        }

        private static BilingualContentHandlerAdapter GetSegmentorProcessor()
        {
            // A new settings object built without arguments configures the segmentor; the adapter
            // lets the segmentor be added to the converter as a bilingual processor.
            var segmentationSettings = new Garletor.Core.LanguageProcessing.Segmentation.Settings();
            
            var segmentor = new Segmentor(segmentationSettings);
            return new BilingualContentHandlerAdapter(segmentor);
        }

        private void converter_Progress(object sender, BatchProgressEventArgs e)
        {
            // Throwing here aborts Parse from inside the event, and Execute catches it as
            // CancelException.
            if (_context.CancelRequested)
            {
                throw new CancelException();
            }
            // Parsing covers 0 to 90 of overall progress; the int cast drops the fraction, so 55
            // percent complete is reported as 49.
            _context.ReportProgress((int) (e.FilePercentComplete * 0.9));
        }

        private void converter_Message(object sender, MessageEventArgs e)
        {
            switch (e.Level)
            {
                // Error-level messages become exceptions that abort parsing and reach the generic
                // catch in Execute, which shows the text as a warning.
                case ErrorLevel.Error:
                    {
                        //if its an error throw an exception,
                        //this will then show a warning to the user
                        throw new Exception(e.Message);
                    }
                // Every other level is only logged at debug level, and parsing continues.
                default:
                    {
                        // just log the other messages to be nice
                        _log.LogDebug(e.Message);
                        break;
                    }
            }
        }
    }
}
