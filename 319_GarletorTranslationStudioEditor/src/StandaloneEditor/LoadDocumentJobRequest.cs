/*
 * Opens one translatable file into a new BilingualDocument as a cancellable job. It chooses the
 * filter language and asks the project's filter manager for a converter that writes into the
 * document's content input. It then attaches a segmentor and a segment renumbering processor and
 * parses. The converter's Progress events are forwarded to the job context and also act as the
 * point where a cancel request is checked. A user cancel and any other failure both cancel the
 * context, and only the other failures are passed to the exception handling service.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Segmentation;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.StandaloneEditor
{
    public class LoadDocumentJobRequest : AbstractJobRequest
    {
        private readonly IEditorPreferences _editorPreferences;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ITranslatableFile _file;

        public LoadDocumentJobRequest(IEditorPreferences editorPreferences, IExceptionHandlingService exceptionHandlingService,
            IEventAggregator eventAggregator, ITranslatableFile file)
            : base(string.Format(StringResources.StandaloneEditorDialog_OpeningDocument, file.CurrentFilename), true)
        {
            _editorPreferences = editorPreferences;
            _exceptionHandlingService = exceptionHandlingService;
            _eventAggregator = eventAggregator;
            _file = file;
        }

        public BilingualDocument BilingualDocument { get; private set; }
        public override void Execute(IJobExecutionContext context)
        {
            // A new document is created on each Execute call, so after a cancelled or failed run
            // the property holds whatever content the parse produced before stopping.
            BilingualDocument = new BilingualDocument();

            try
            {
                var filePaths = new[] { _file.LocalFilePath };
                // A source file is filtered in its own language, while a target file is filtered
                // in the project's source language.
                var filterLanguage = _file.IsSource ? _file.Language : _file.Project.SourceLanguage;
                // prepare the filter settings
                _file.Project.FileTypeConfiguration.FilterManager.SettingsBundle = _file.Project.Settings;
                // The converter writes into BilingualDocument.ContentInput, which is how Parse
                // fills the document exposed by the property.
                var multiFileConverter = _file.Project.FileTypeConfiguration.FilterManager.GetConverterToBilingual(filePaths, BilingualDocument.ContentInput, null, filterLanguage.CultureInfo, null, null);
                multiFileConverter.Progress += (sender, e) =>
                {
                    // Throwing from inside the Progress handler aborts Parse, and the exception
                    // lands in the UserCancelledException catch below.
                    if (context.CancelRequested)
                    {
                        throw new UserCancelledException();
                    }
                    context.ReportProgress((int)e.FilePercentComplete);
                };

                var segmentationSettings = new Settings();
                // The preference decides whether new target segments start as a copy of the source
                // or empty.
                if ((bool)_editorPreferences.TranslatableDocumentEditorSettings.CopySourceToTargetOnOpen)
                {
                    segmentationSettings.TargetSegmentCreationMode = TargetSegmentCreationMode.CopySource;
                }
                else
                {
                    segmentationSettings.TargetSegmentCreationMode = TargetSegmentCreationMode.Empty;
                }

                LanguageResourceBundleCollection languageResourceBundleCollection = null;
                // Source files take bundles from the project's language resources and keep null
                // when the project has none; target files get them from a LanguageObjectsCache.
                if (_file.IsSource)
                {
                    var languageResources = _file.Project.LanguageResources;
                    if (languageResources != null)
                    {
                        languageResourceBundleCollection = languageResources.LanguageResourceBundles;
                    }
                }
                else
                {
                    var languageObjectsCache = new LanguageObjectsCache(_eventAggregator);
                    languageResourceBundleCollection = languageObjectsCache.GetLanguageResources(_file);
                }
                // If no bundle collection was found, the null-conditional passes a null resource
                // accessor to the segmentor.
                var segmentor = new Segmentor(segmentationSettings, languageResourceBundleCollection?.ResourceDataAccessor);
                // The processors are added in this order, segmentation first and renumbering
                // second.
                multiFileConverter.AddBilingualProcessor(new BilingualContentHandlerAdapter(segmentor));
                multiFileConverter.AddBilingualProcessor(new SegmentRenumberingBilingualProcessor());
                multiFileConverter.Parse();
            }
            catch (UserCancelledException)
            {
                // A user cancel only marks the job as cancelled and shows no error.
                context.Cancel();
            }
            catch (Exception ex)
            {
                context.Cancel();
				// An exception whose message text contains the cancellation type name is not
				// reported, although the job is still cancelled.
				if(!ex.Message.Contains("Garletor.TranslationStudio.Editor.UserCancelledException"))
				_exceptionHandlingService.HandleException(ex,
                    StringResources.DocumentLoad_FileLoadError + Environment.NewLine + ex.Message);
            }
        }
    }
}
