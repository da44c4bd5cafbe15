/*
 * Runs a project's migration to the cloud as a job by passing one shared request data object
 * through a chain of handlers. The chain converts translatable files to BCM, builds and uploads a
 * package, migrates the project, follows the migration status and then updates the local project.
 * Any exception ends the chain and is reported as a failed job, and the temporary folder is
 * deleted either way. The finish event carries the cloud project id and the file lists gathered in
 * the request data, and it is raised through the studio window.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.Package;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData.SaveToCloudOperationHandlers;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings;
using System;
using System.Windows.Forms;
using Garletor.ProjectApi.Settings;


namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData
{
    public class SaveToCloudJob : AbstractJobRequest
    {
        private readonly IProjectMigrationWizardData _projectMigrationWizardData;
        private readonly IBcmConverter _bcmConverter;
        private readonly IFile _fileWrapper;
        private readonly IDirectory _directoryWrapper;
        private readonly IZipCompress _zipCompress;
        private readonly ILogger _logger;
        private readonly IStudioBFFService _studioBFFService;
        private readonly IPackageService _packageService;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly XmlProjectIdsReplacer _xmlProjectIdsReplacer;
        private readonly IEventAggregator _eventAggregator;
        private readonly IStudioWindow _studioWindow;
        private readonly IUserSettingsService _userSettingsService;
        private readonly ILanguageCloudProjectSettingsConverter _cloudProjectSettingsConverter;
        public SaveToCloudJob(IProjectMigrationWizardData projectMigrationWizardData,
            IBcmConverter bcmConverter,
            IFile fileWrapper,
            IDirectory directoryWrapper,
            IZipCompress zipCompress,
            ILogger logger,
            IStudioBFFService studioBFFService,
            IPackageService packageService,
            ILanguageCloudService languageCloudService,
            XmlProjectIdsReplacer xmlProjectIdsReplacer,
            IEventAggregator eventAggregator,
            IStudioWindow studioWindow,
            IUserSettingsService userSettingsService,
            ILanguageCloudProjectSettingsConverter languageCloudProjectSettingsConverter) : base(projectMigrationWizardData.ProjectName)
        {
            _projectMigrationWizardData = projectMigrationWizardData;
            _bcmConverter = bcmConverter;
            _fileWrapper = fileWrapper;
            _directoryWrapper = directoryWrapper;
            _zipCompress = zipCompress;
            _logger = logger;
            _studioBFFService = studioBFFService;
            _packageService = packageService;
            _languageCloudService = languageCloudService;
            _xmlProjectIdsReplacer = xmlProjectIdsReplacer;
            _eventAggregator = eventAggregator;
            _studioWindow = studioWindow;
            _userSettingsService = userSettingsService;
            _cloudProjectSettingsConverter = languageCloudProjectSettingsConverter;
        }
        public override void Execute(IJobExecutionContext context)
        {
            // Shared state for the whole chain: the handlers fill it in turn, and the finish event
            // reads it afterwards.
            var saveToCloudOperationData = new SaveToCloudOperationHandlers.MigrateToCloudRequestData();
            // All translatable files of the project, and on the next line only those in the source
            // language; both go to the BCM conversion step.
            var translatableFilesAll = _projectMigrationWizardData.Project.GetTranslatableFiles();
            var translatableFilesSource = _projectMigrationWizardData.Project.GetTranslatableFiles(_projectMigrationWizardData.Project.SourceLanguage);

            var convertTranslatableFilesToBcmHandler = new ConvertTranslatableFilesToBCMHandler(_bcmConverter, translatableFilesAll,
                translatableFilesSource, _fileWrapper, _logger);
            
            // Links the handlers in this order. Handle is called only on the first handler, so the
            // rest are reached through these links.
            convertTranslatableFilesToBcmHandler
                .SetNext(new CreateCloudPackageHandler(_projectMigrationWizardData, _zipCompress, _directoryWrapper, _logger))
                .SetNext(new UploadCloudPackageHandler(_logger, _studioBFFService))
                .SetNext(new MigrateProjectToCloudHandler(_projectMigrationWizardData, _packageService, _logger))
                .SetNext(new MigrateToCloudStatusHandler(_packageService, _logger, _eventAggregator))
                .SetNext(new UpdateLocalProjectHandler(_logger, _projectMigrationWizardData, _fileWrapper, _languageCloudService, _studioBFFService, _xmlProjectIdsReplacer, _userSettingsService, _cloudProjectSettingsConverter));
            try
            {
                convertTranslatableFilesToBcmHandler.Handle(saveToCloudOperationData);                
            }
            catch (Exception e)
            {
                //Dispatch failed event here
                DispatchJobFinishedEvent(new JobResultEventArgs { isJobFinishedWithoutErrors = false, JobExceptionDetails = e });
                // The finally block below still runs before this return, so the temporary folder
                // is removed on failure too.
                return;
            }
            finally
            {
                //cleanup
                if (_directoryWrapper.Exists(_projectMigrationWizardData.TempPath))
                {
                    _directoryWrapper.Delete(_projectMigrationWizardData.TempPath, true);
                }
            }
            // A chain that completed still reports errors when a file with a missing pre-tweak
            // dependency file was recorded, that is when that id is not blank.
            DispatchJobFinishedEvent(new JobResultEventArgs
            {
                isJobFinishedWithoutErrors = string.IsNullOrWhiteSpace(saveToCloudOperationData.FileWithMissingPreTweakDependencyFile),
                ReturnedData = new SaveToCloudOperationReturnedData
                {
                    LCProjectId = saveToCloudOperationData.LCProjectId,
                    FilesWithoutNativeVersion = saveToCloudOperationData.FilesWithoutNativeVersion,
                    FileWithMissingPreTweakDependencyFile = saveToCloudOperationData.FileWithMissingPreTweakDependencyFile
                }
            });
        }
        private void DispatchJobFinishedEvent(JobResultEventArgs evArg)
        {
            // Handed to the studio window's BeginInvoke rather than raised directly, so
            // subscribers are not called from the job's thread.
            _studioWindow.BeginInvoke(new MethodInvoker(()=>
            {
                RaiseJobFinishedEvent(evArg);
            }));
        }
    }
}
