using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Licensing;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.TranslationStudio.Editor.Events;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// This class is used as a glue between the file-open mechanisms already in place in Studio (Desktop.Platform.Services.IFileBasedApplicationService) and the
    /// new API-based editor-related region of Studio (Api.Editor.IEditorService).  At this time, the supported file types (different file organizers complexity) are large enough 
    /// that for the beta release we may not want to change all the functionality over.  By doing so, this opens the door to opening "translatable documents" without
    /// creating projects (as is done by IEditorService.Open).
    /// </summary>
    internal class TranslatableDocumentFromPathOpener : ITranslatableDocumentFromPathOpener
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IMessageService _messageService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ITranslationProviderService _translationProviderService;
        private readonly ILoggerFactory _loggerFactory;
        private readonly ILogger _log;
        private readonly IEditorPreferences _editorPreferences;
        private readonly IUserSettingsService _userSettingsService;
        private readonly IProjectSettingsDialogBuilder _projectSettingsDialogBuilder;
        private readonly IDefaultFilterManagerProvider _filterManagerProvider;
        private readonly IWizardBuilderFactory _wizardBuilderFactory;
        private readonly IStudioTelemetryRegistrationService _recordTelemetryService;

        private readonly IEditorService _editorService;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IServerConnectionService _serverConnectionService;
        private readonly IStudio _studio;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        
        // LSDEV-7562
        public TranslatableDocumentFromPathOpener(IStudioWindow studioWindow,
            IEditorService editorService,
            IMessageService messageService,
            IEventAggregator eventAggregator,
            ITranslationProviderService translationProviderService,
            ILoggerFactory loggerFactory,
            IEditorPreferences editorPreferences,
            IUserSettingsService userSettingsService,
            IProjectSettingsDialogBuilder projectSettingsDialogBuilder,
            IDefaultFilterManagerProvider filterManagerProvider,
            IWizardBuilderFactory wizardBuilderFactory,
            IStudioTelemetryRegistrationService recordTelemetryService,
            IProjectManagementService projectManagementService,
            IServerConnectionService serverConnectionService,
            IStudio studio,
            IExceptionHandlingService exceptionHandlingService)
        {
            _studioWindow = studioWindow;
            _editorService = editorService;
            _messageService = messageService;
            _eventAggregator = eventAggregator;
            _translationProviderService = translationProviderService;
            _loggerFactory = loggerFactory;
            _log = loggerFactory.CreateLogger<TranslatableDocumentFromPathOpener>();
            _editorPreferences = editorPreferences;
            _userSettingsService = userSettingsService;
            _projectSettingsDialogBuilder = projectSettingsDialogBuilder;
            _filterManagerProvider = filterManagerProvider;
            _wizardBuilderFactory = wizardBuilderFactory;
            _recordTelemetryService = recordTelemetryService;

            _projectManagementService = projectManagementService;
            _serverConnectionService = serverConnectionService;
            _studio = studio;
            _exceptionHandlingService = exceptionHandlingService;
        }

        /// <summary>
        /// Used to open a document when no codepage is specified
        /// </summary>
        public ITranslatableDocument Open(string path)
        {
#pragma warning disable 618
            // Passing a null codepage leaves the choice to ResolveEncoding, which then takes the
            // detected encoding when one is available.
            return Open(path, null);
#pragma warning restore 618
        }

        /// <summary>
        /// Opens a file-based-document for translation.
        /// This method simulates a an open file operation through the pre-Api "Studio.Desktop.Platform.Controls.IFileBasedApplicationService.OpenFile(string)" method.
        /// </summary>
        public ITranslatableDocument Open(string path, Codepage codepage)
        {
            ITranslatableDocument existingDocument = null;
            // The loop does not break, so if several open documents match the path, the last
            // translatable one found wins; non-translatable matches are ignored.
            foreach (IDocument document in _editorService.Documents)
            {
                if (document.Descriptor.IsSameDocument(path))
                {
                    if (document is ITranslatableDocument)
                    {
                        existingDocument = (ITranslatableDocument)document;
                    }
                }
            }

            //LSDEV-11861 - Added the CacheNotInitialized and CacheIsBeingLoaded statuses as if the Editor is closed while loading the cache is still ongoing 
            //then the file could be opened as a separate document while the Editor is on Loading Cache state
            if (existingDocument != null)
            {
                // LSDEV-10313 - Editor fails always on opening file which has language conflicts with already opened files!!
                // Do not show error message if IsSameDocument is true
                // Return the existing document so we can focus it
                if (existingDocument.LoadStatus == JobStatus.CacheNotInitialized ||
                    existingDocument.LoadStatus == JobStatus.CacheIsBeingLoaded ||
                    existingDocument.LoadStatus == JobStatus.Queued)
                {
                    // A document still loading or queued is returned without touching
                    // ActiveDocument or publishing focus, so a path reopened during a cache load
                    // yields the same document instead of a second copy.
                    return existingDocument;
                }

                // The document is still activated after this notice; the message only explains
                // that the open copy is in another workflow stage.
                if ((existingDocument.Descriptor.WorkflowStage != WorkflowStage.Translation))
                {
                    // GetAlreadyOpenInDifferentWokflowStageMessage throws for any stage other than
                    // Translation, Review or SignOff, so a new stage value needs a matching case
                    // there.
                    _messageService.ShowInformation(GetAlreadyOpenInDifferentWokflowStageMessage(System.IO.Path.GetFileName(path), existingDocument.Descriptor.WorkflowStage));
                }

                _editorService.ActiveDocument = existingDocument;
                // publish an event requesting that the window containing this document receives focus
                _eventAggregator.Publish(new EditorFocusActiveDocumentEvent(existingDocument.Descriptor.Id));
                // Focus is requested by descriptor id, after ActiveDocument has been set.
                return existingDocument;
            }
            // 1. scan based on user-provided filenames - no language direction since this call will be from a settings-style UI
            FileScanner scanner = new FileScanner(_projectManagementService, _filterManagerProvider.DefaultFilterManager, path, _messageService, _translationProviderService, _studio, _exceptionHandlingService);
            // The scan must run before anything else because every later step reads its results:
            // project file, encoding, languages, filter definition and matching files.
            scanner.Scan();
            if (scanner.Canceled || scanner.Failed)
            {
                // Cancel and failure both end the open with null; callers treat null as "nothing
                // opened".
                return null;
            }
            // 2. check the scanner results: is this is an on-disk-but-not-in-project file?
            if (scanner.TranslatableFile != null)
            {
                // ensure the TM is up to date
                RefreshFileBasedTranslationMemories();
                // record telemetry for opening a file
                _recordTelemetryService.RecordFileOpenTelemetry(scanner.TranslatableFile);

                // this file is already in a project - open it
                return _editorService.OpenTranslatableFile(new TranslatableDocumentDescriptor(_filterManagerProvider, scanner.TranslatableFile, codepage, _loggerFactory.CreateLogger<TranslatableDocumentDescriptor>()));
            }
            // 3. check for application licensing
            if (!LicenseUtils.AllowOpenDocument)
            {
                // The license check comes after the project branch, so files already in a project
                // still open when AllowOpenDocument is false; only new in-place projects are
                // blocked.
                _messageService.ShowError(StringResources.LicenseError_AllowOpenDocument);
                return null;
            }

            if (!ResolveEncoding(scanner, codepage, out Codepage encodingToUse))
            {
                // False here means the user cancelled the encoding conflict prompt.
                return null;
            }
            // returns a valid language direction if resolved, otherwise ask user for language + direction; returns null if cancelled
            if (!ResolveLanguages(path, scanner, _projectManagementService.DefaultProjectTemplate, out Language sourceLanguage, out Language targetLanguage))
            {
                // False means the language dialog was cancelled or the chosen pair clashes with an
                // open bilingual document.
                return null;
            }

            // 4. check for two or more matching translatable files
            ITranslatableFile tf = Array.Find(scanner.MatchingTranslatableFiles,
                file => LanguageBase.Equals(file.IsSource ? file.Language : file.Project.SourceLanguage, sourceLanguage) &&
                        LanguageBase.Equals(file.IsSource ? new Language() : file.Language, targetLanguage));

            // LSDEV-10552 - Opening translatable file causes Studio reload
            // If there is one with the same source / target and it's InPlace, then
            // delete the existing one so we get a fresh new one.
            if (tf != null && tf.Project.IsInPlace)
            {
                // A failed delete is only logged, and a new project is then created at the default
                // in-place path anyway.
                try
                {
                    tf.Project.Delete();
                    // Refreshing after delete keeps the provider's project list free of the
                    // removed project before a new one is created.
                    _projectManagementService.RefreshProjects();
                }
                catch (Exception ex)
                {
                    _log.LogError(ex, "Failed to delete in-place project.");
                }
            }

            // ensure the TM is up to date
            RefreshFileBasedTranslationMemories();

            // create a new project arrangement
            return OpenNewTranslatableFile(scanner, path, encodingToUse, sourceLanguage, targetLanguage, WorkflowStage.Translation);
        }

        /// <summary>
        /// The user has settled all of the inputs to a new project/new file open operation, so create the missing items and return a translatable. 
        /// Called from Open().
        /// </summary>
        private ITranslatableDocument OpenNewTranslatableFile(FileScanner scanner, string filePath, Codepage codepage, Language sourceLanguage, Language targetLanguage, WorkflowStage workflowStage)
        {
            // Single-language and bilingual paths differ: with no valid target only the source
            // project is created and the source file is opened.
            ITranslatableFile translatableFile;
            // create project name based on file name
            string projectPath = FileUtil.MakeDefaultInPlaceProjectFilePath(filePath, _filterManagerProvider.DefaultFilterManager, sourceLanguage, targetLanguage);

            IProject project;
            if (LanguageBase.IsNullOrInvalid(targetLanguage))
            {
                project = _projectManagementService.ProjectsProvider.CreateNewProject(projectPath, sourceLanguage, _projectManagementService.DefaultProjectTemplate);
            }
            else
            {
                project = _projectManagementService.ProjectsProvider.CreateNewProject(projectPath, sourceLanguage, targetLanguage, _projectManagementService.DefaultProjectTemplate);
                // Cascade cleanup applies only when a target exists, since only then does the
                // project have a language direction to inspect.
                RemoveRedundantCascadeEntryItems(project, sourceLanguage, targetLanguage);
            }

            translatableFile = project.AddTranslatableFile(filePath, string.Empty);
            // FileRole and FilterDefinition are set before Start so the stored project records the
            // file as in-place with the scanner's filter.
            translatableFile.FileRole = FileRole.InPlace;
            translatableFile.FilterDefinition = scanner.FilterDefinition;
            
            // Start must precede SplitIntoTargetLanguage and opening, because those act on the
            // written project.
            project.Start();// write project to store

            // record telemetry for opening a file
            _recordTelemetryService.RecordFileOpenTelemetry(translatableFile);

            if (!LanguageBase.IsNullOrInvalid(targetLanguage))
            {
                // The split returns one file per input file; index 0 is the target-language copy
                // of the single file passed in, and it replaces the source file for opening.
                translatableFile = (ITranslatableFile)project.SplitIntoTargetLanguage(new IProjectFile[] { translatableFile }, targetLanguage)[0];

                return _editorService.OpenTranslatableFile(new TranslatableDocumentDescriptor(_filterManagerProvider, new ITranslatableFile[] {translatableFile}, codepage, workflowStage, _loggerFactory.CreateLogger<TranslatableDocumentDescriptor>()));
            }

            return _editorService.OpenTranslatableFile(new TranslatableDocumentDescriptor(_filterManagerProvider, new ITranslatableFile[] {translatableFile}, codepage, workflowStage, _loggerFactory.CreateLogger<TranslatableDocumentDescriptor>()));
        }

        private string GetAlreadyOpenInDifferentWokflowStageMessage(string fileName, WorkflowStage workflowStage)
        {
            switch (workflowStage)
            {
                case WorkflowStage.Translation:
                    return string.Format(StringResources.TranslatableDocument_OpenInDifferentWorkflowStage_Translation, fileName);
                case WorkflowStage.Review:
                    return string.Format(StringResources.TranslatableDocument_OpenInDifferentWorkflowStage_Review, fileName);
                case WorkflowStage.SignOff:
                    return string.Format(StringResources.TranslatableDocument_OpenInDifferentWorkflowStage_SignOff, fileName);
                default:
                    throw new ArgumentException("Unexpected WorkflowStage: " + workflowStage);
            }
        }

        private void RefreshFileBasedTranslationMemories()
        {
            _translationProviderService.TranslationProviderCache.RefreshFileBasedTranslationMemories();
        }

        /// <summary>
        /// Handles the encoding resolution based on what is provided by the user, what is autodetected, and what is set in User-options
        /// </summary>
        private bool ResolveEncoding(FileScanner scanner, Codepage suggestedEncoding, out Codepage encodingToUse)
        {
            // The caller's value is the default result, so every early "true" return below keeps
            // it unless overwritten.
            encodingToUse = suggestedEncoding;
            // No detected encoding available
            if (scanner.EncodingNotApplicable  || scanner.DetectedEncoding == null  || scanner.DetectedEncoding.First == null  ||
                !scanner.DetectedEncoding.First.IsValid  || scanner.DetectedEncoding.Second == DetectionLevel.NoneDetected)
            {
                // With nothing usable detected, the suggested codepage is kept even when it is
                // null or invalid.
                return true;
            }
            
            // No suggested encoding, use detected encoding
            if (suggestedEncoding == null || !suggestedEncoding.IsValid)
            {
                encodingToUse = scanner.DetectedEncoding.First;
                return true;
            }

            // Suggested encoding is the same as detected encoding
            if (suggestedEncoding.Equals(scanner.DetectedEncoding.First))
            {
                encodingToUse = suggestedEncoding;
                return true;
            }

            // Make sure we are dealing with supported encoding
            string detectedEncodingName = scanner.DetectedEncoding.First.Name;
            if (scanner.DetectedEncoding.First.IsSupported)
            {
                // Display names prefer the .NET Encoding name when the codepage is supported,
                // falling back to the codepage's own name otherwise.
                detectedEncodingName = scanner.DetectedEncoding.First.Encoding.EncodingName;
            }

            string suggestedEncodingName = suggestedEncoding.Name;
            if (suggestedEncoding.IsSupported)
            {
                suggestedEncodingName = suggestedEncoding.Encoding.EncodingName;
            }
            
            string message = string.Format(StringResources.EditorService_EncodingConflict, detectedEncodingName, suggestedEncodingName);
            Buttons result = _messageService.ShowYesNoCancelWarning(message);
            // Anything other than Yes or No, such as Cancel or closing the box, aborts the open.
            if (result != Buttons.Yes && result != Buttons.No)
            {
                return false;
            }

            // If user hit yes use the original codepage
            encodingToUse = result == Buttons.Yes ? suggestedEncoding : scanner.DetectedEncoding.First;

            return true;
        }

        /// <summary>
        /// There are three ways to open files for editing in TranslationStudio: 
        /// 1. translatable files within an validly enabled project
        /// 2. within a non-editable project, resulting in the projects editable property being turned on
        ///    this may be solely based on 1) Studio being in QuickTranslate mode, or 2) incidentally because of point 3
        /// 3. as a file on disk, resulting in Studio creating new project to encapsulate the file for editing
        /// 
        /// This method is used to resolve language selection for point 3 (point 2 doesn't need it).
        /// 
        /// This method encapsulates a ListView control used to pick languages as it wraps it in a dialog.
        /// 
        /// This method does NOT allow the user to select a project, like the quick-translate area would.
        /// 
        /// This method may use prompt for language direction if configured to 
        /// 
        /// </summary>
        private bool ResolveLanguages(string filePath, FileScanner scanner, IProjectTemplate projectTemplate, out Language sourceLanguage, out Language targetLanguage)
        {
            // Both outputs start as empty Language objects rather than null, so IsNullOrInvalid
            // checks below behave consistently.
            sourceLanguage = new Language();
            targetLanguage = new Language();

            // set initial values to whatever scanner could detect with a high enough confidence level
            if (scanner.DetectedSourceLanguage != null && scanner.DetectedSourceLanguage.Second == DetectionLevel.FirstLanguageDetected)
            {
                sourceLanguage = new Language(scanner.DetectedSourceLanguage.First.IsoAbbreviation);
            }
            if (scanner.DetectedTargetLanguage != null && scanner.DetectedTargetLanguage.Second == DetectionLevel.FirstLanguageDetected)
            {
                targetLanguage = new Language(scanner.DetectedTargetLanguage.First.IsoAbbreviation);
            }

            // let the user see the auto-detected language pair if they are detectable
            bool pickBothLanguages = true;
            // The prompt is skipped only when both languages were detected with full confidence
            // and the default template already has that direction, and the user has not asked to
            // be prompted for directions.
            if (!LanguageBase.IsNullOrInvalid(sourceLanguage) && !LanguageBase.IsNullOrInvalid(targetLanguage))
            {
                ILanguageDirection ld = projectTemplate.GetLanguageDirection(sourceLanguage, targetLanguage);
                if (ld != null)
                {
                    pickBothLanguages = false;
                }
            }

            if (!pickBothLanguages && !_editorPreferences.TranslatableDocumentEditorSettings.PromptForLanguageDirectionSettings)
            {
                return true;
            }

            // Dialog defaults come from user settings, while the no-dialog branch reads defaults
            // from editor preferences.
            TranslatableDocumentEditorSettings settings = _userSettingsService.UserSettings.GetSettingsGroup<TranslatableDocumentEditorSettings>();

            // if the user wants to be prompted, or add pairs which do not exist
            if (_editorPreferences.TranslatableDocumentEditorSettings.PromptForLanguages || _editorPreferences.TranslatableDocumentEditorSettings.PromptForLanguageDirectionSettings)
            {
                var wizardBuilder = _wizardBuilderFactory.CreateBuilder();
                using (var dialog = new QuickTranslateDialog(_editorPreferences, _projectSettingsDialogBuilder, _projectManagementService.DefaultProjectTemplate, wizardBuilder, _eventAggregator, _messageService, _editorService, _serverConnectionService))
                {
                    var recentLanguages = new RecentlyUsedLanguagesSettings(_userSettingsService);
                    if (!LanguageBase.IsNullOrInvalid(sourceLanguage))
                    {
                        dialog.LanguageChoiceControl.SourceLanguage = sourceLanguage;
                        dialog.LanguageChoiceControl.SourceLanguageInfo = LanguageChoiceControl.LanguageInfo.CorrectlyDetected;
                        // A confidently detected language is locked in the dialog; guessed or
                        // defaulted ones stay editable.
                        dialog.LanguageChoiceControl.AllowChangeSourceLanguage = false;
                    }
                    else
                    {
                        bool useDefaultSourceLanguage = true; //we were unable to detect the language from the file, we'll use the default source language from user settings
                        
                        if (scanner.DetectedSourceLanguage != null && 
                            (scanner.DetectedSourceLanguage.Second == DetectionLevel.Defaulted || scanner.DetectedSourceLanguage.Second == DetectionLevel.Guessed))
                        {
                            //we were able to detect the language from the file and will use that language with lower confidence level
                            dialog.LanguageChoiceControl.SourceLanguage = new Language(scanner.DetectedSourceLanguage.First.IsoAbbreviation);
                            // Lower-confidence guesses are still labelled CorrectlyDetected, but
                            // the user may change them.
                            dialog.LanguageChoiceControl.SourceLanguageInfo = LanguageChoiceControl.LanguageInfo.CorrectlyDetected;
                            dialog.LanguageChoiceControl.AllowChangeSourceLanguage = true;
                            useDefaultSourceLanguage = false;
                        }
                            
                        //if the source language cannot be detected from the file - use the default one from user settings
                        if (useDefaultSourceLanguage)
                        {
                            dialog.LanguageChoiceControl.SourceLanguage = settings.DefaultSourceLanguage;
                            dialog.LanguageChoiceControl.SourceLanguageInfo = LanguageChoiceControl.LanguageInfo.DefaultSourceLanguage; //EN-US i.e.
                            dialog.LanguageChoiceControl.AllowChangeSourceLanguage = true;
                        }
                    }

                    if (!LanguageBase.IsNullOrInvalid(targetLanguage))
                    {
                        dialog.LanguageChoiceControl.TargetLanguage = targetLanguage;
                        dialog.LanguageChoiceControl.TargetLanguageInfo = LanguageChoiceControl.LanguageInfo.CorrectlyDetected;
                        dialog.LanguageChoiceControl.AllowChangeTargetLanguage = false;
                    }
                    else
                    {
                        bool useDefaultTargetLanguage = true; //we were unable to detect the language from the file, we'll use the default target language from user settings

                        if (scanner.DetectedTargetLanguage != null &&
                            (scanner.DetectedTargetLanguage.Second == DetectionLevel.Defaulted || scanner.DetectedTargetLanguage.Second == DetectionLevel.Guessed))
                        {
                            //we were able to detect the language from the file and will use that language with lower confidence level
                            dialog.LanguageChoiceControl.TargetLanguage = new Language(scanner.DetectedTargetLanguage.First.IsoAbbreviation);
                            dialog.LanguageChoiceControl.TargetLanguageInfo = LanguageChoiceControl.LanguageInfo.CorrectlyDetected;
                            dialog.LanguageChoiceControl.AllowChangeTargetLanguage = true;
                            useDefaultTargetLanguage = false;
                        }

                        //If the target language cannot be detected from the file - use the default one from user settings
                        if (useDefaultTargetLanguage)
                        {
                            dialog.LanguageChoiceControl.TargetLanguage = settings.DefaultTargetLanguage;
                            dialog.LanguageChoiceControl.TargetLanguageInfo = LanguageChoiceControl.LanguageInfo.DefaultTargetLanguage;
                            dialog.LanguageChoiceControl.AllowChangeTargetLanguage = true;
                        }
                    }

                    // The dialog is owned by the main Studio window so it stays modal over it.
                    if (dialog.ShowDialog(_studioWindow.DefaultOwnerWindow) == DialogResult.OK)
                    {
                        sourceLanguage = dialog.LanguageChoiceControl.SourceLanguage;
                        targetLanguage = dialog.LanguageChoiceControl.TargetLanguage;

                        // fix for LSDEV-3907: Editor settings dialog will not accept <empty target>
                        if (!CheckLanguageConflict(filePath, sourceLanguage, targetLanguage))
                        {
                            _messageService.ShowError(StringResources.EditorService_LanguageConflict);
                            return false;
                        }
                        // Only an accepted, conflict-free pair is stored in the recent languages;
                        // null entries are filtered out.
                        recentLanguages.AddLanguages(new[] { sourceLanguage,  targetLanguage }.Where(l => l != null));
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                //user settings are retrieved into EdirorOptions, user settings here don't get changed - see edior settings UI
                sourceLanguage = _editorPreferences.TranslatableDocumentEditorSettings.DefaultSourceLanguage;
                targetLanguage = _editorPreferences.TranslatableDocumentEditorSettings.DefaultTargetLanguage;
            }
            return true;
        }

        // fix for LSDEV-3907: Editor settings dialog will not accept <empty target>
        private bool CheckLanguageConflict(string filePath, Language sourceLanguage, Language targetLanguage)
        {
            // The conflict test compares against the bilingual file path the chosen pair would
            // produce, not the original path, so the same source opened with another pair is
            // allowed.
            string bilingualPath = FileUtil.MakeDefaultBingualFilePath(filePath, _filterManagerProvider.DefaultFilterManager, sourceLanguage, targetLanguage);

            ITranslatableDocument existingDocument = null;
            foreach (IDocument document in _editorService.Documents)
            {
                if (document.Descriptor.IsSameDocument(bilingualPath))
                {
                    if (document is ITranslatableDocument)
                    {
                        existingDocument = (ITranslatableDocument)document;
                    }
                }
            }

            // True means no open translatable document already uses that bilingual path.
            return (existingDocument == null);
        }

        private void RemoveRedundantCascadeEntryItems(IProject project, Language sourceLanguage, Language targetLanguage)
        {
            ILanguageDirection languageDirection = project.GetLanguageDirection(sourceLanguage, targetLanguage);
            // An overriding cascade on the new pair clears the project-level cascade entries;
            // otherwise redundant entries are removed from every pair.
            if (languageDirection != null && languageDirection.CascadeItem != null && languageDirection.CascadeItem.OverrideParent)
            {
                // the new language pair is cascade activated. the parents cascade items doesn't apply

                if (project.CascadeItem != null && project.CascadeItem.CascadeEntryItems != null)
                {
                    // clear all cascade entries of the parent if there are any
                    project.CascadeItem.CascadeEntryItems.Clear();
                }
            }
            else 
            {
                // remove failing cascade items from all language pairs, including the parents cascade items
                ProjectConfigurationHelper.RemoveRedundantCascadeEntryItemsFromAllLanguagePairs(project, true);
            }
        }
    }
}
