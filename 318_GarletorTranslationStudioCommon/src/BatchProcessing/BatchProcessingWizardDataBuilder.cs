/*
 * Decides whether the batch processing wizard may open for a project, optional files and a
 * template, and builds its shared data if so; a null result means no wizard opens. The cloud
 * target-file template is handed to a background operation instead. Retrofit templates first have
 * their files filtered with the user's consent. Published projects are signed in, synchronized and
 * checked for checkout permission before the data carries the resulting sign-in flags, while local
 * projects go straight to the wizard.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing.New;
using Garletor.TranslationStudio.Common.Server;
using Garletor.TranslationStudio.Common.Interfaces;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
    public class BatchProcessingWizardDataBuilder : IBatchProcessingWizardDataBuilder
    {
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly IApiContext _apiContext;
        private readonly IMessageService _messageService;
        private readonly IJobService _jobService;
        private readonly IServerProjectService _serverProjectService;

        public BatchProcessingWizardDataBuilder(IMessageService messageService, IJobService jobService, IServerProjectService serverProjectService, IApiClientBuilder apiClientBuilder, IApiContext apiContext)
        {
            _apiClientBuilder = apiClientBuilder;
            _apiContext = apiContext;
            _messageService = messageService;
            _jobService = jobService;
            _serverProjectService = serverProjectService;
        }

        /// <summary>
        /// Without a file list the wizard works on the whole project.
        /// </summary>
        public IBatchProcessingSharedData TryCreateBatchProcessingWizardData(IProject project, ITaskTemplate taskTemplate)
        {
            return TryCreateBatchProcessingWizardData(project, null, taskTemplate);
        }

        public IBatchProcessingSharedData TryCreateBatchProcessingWizardData(IProject project, ITranslatableFile[] files, ITaskTemplate taskTemplate)
        {
            #region Language Cloud Post-Editing
            // This template does not use the wizard at all.
            if (taskTemplate != null && taskTemplate.Id == "Garletor.ProjectApi.AutomaticTasks.GenerateTargetFileLC")
            {
                if (!_apiContext.HasAccountLoggedIn)
                {
                    _messageService.ShowInformation(StringResources.OpenFilesInEditor_InvalidTaskPermission);
                    return null;
                }

                var bffService = _apiClientBuilder.BuildWithMultiTenant<IStudioBFFService, StudioBFFService>(project.AccountId);

                // The operation runs in the background and this method does not wait for it; null
                // is returned straight away so no wizard opens.
                _ = Task.Run(async () =>
                {
                    return await project.ExecuteOperationAsync("GenerateTargetFileInLanguageCloudOperation", bffService, files);
                });

                return null;
            }
            #endregion
            #region Retrofit
            if (RetrofitBatchTaskUtil.ContainRetrofitTask(taskTemplate))
            {
                List<ITranslatableFile> invalidFiles = new List<ITranslatableFile>();
                // Splits the files: valid ones are returned and invalid ones are added to
                // invalidFiles.
                List<ITranslatableFile> validFiles = RetrofitBatchTaskUtil.RemoveInvalidFilesForRetrofit(project, files, invalidFiles, taskTemplate);

                if (invalidFiles.Count > 0)
                {
                    if (validFiles.Count == 0)
                    {
                        // Every file was rejected, so there is nothing left to run.
                        RetrofitBatchTaskUtil.PromptNoValidFiles();
                        return null;
                    }
                    else
                    {
                        StringBuilder strBuilder = new StringBuilder();
                        strBuilder.Append(StringResources.RetrofitWizard_InvalidFile).Append(Environment.NewLine);
                        strBuilder.Append(Environment.NewLine);
                        foreach (ITranslatableFile invalidFile in invalidFiles)
                        {
                            // Each invalid file is listed as language, folder and name joined with
                            // the path separator, such as fr-FR\Docs\a.docx on Windows.
                            strBuilder
                                .Append(Path.Combine(invalidFile.Language.IsoAbbreviation, invalidFile.FolderInProject, invalidFile.CurrentFilename))
                                .Append(Environment.NewLine);
                        }

                        strBuilder.Append(Environment.NewLine);
                        strBuilder.Append(StringResources.RetrofitWizard_InvalidFile2);

                        var button = _messageService.AskYesNoQuestion(strBuilder.ToString(), StringResources.RetrofitWizard_InvalidFile_Title);

                        if (button == Buttons.Yes)
                        {
                            // Yes continues with only the valid files; the invalid ones are
                            // dropped from this run.
                            files = validFiles.ToArray();
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
            #endregion

            // for cloud based project, need to logon first and sync project
            if (project.IsPublished)
            {
                // sign in and sync up Project
                LogonStatus logonStatus = _serverProjectService.EnsureUserLoggedOn(project, false, null);
                // Created even when not logged on, because its ServerConnectionError is read when
                // building the result below.
                var job = new SuspendAndSynchronizeProjectJobRequest(project, _serverProjectService);

                if (logonStatus == LogonStatus.LoggedOn)
                {
                    var commandJob = _jobService.ScheduleJob(job);
                    // The sync job was cancelled, so the wizard is not opened.
                    if (commandJob.Status == JobStatus.Cancelled)
                    {
                        return null;
                    }

                    // no permission to check out files
                    if (!ProjectServerHelpers.HasUserPermissionToCheckoutFiles(project, files))
                    {
                        _messageService.ShowInformation(StringResources.BatchProcessingWizard_NoCheckOutPermission);
                        return null;
                    }
                }

                // proceed with the wizard
                return new BatchProcessingSharedData(project, files)
                {
                    LogonCancelled = logonStatus == LogonStatus.LogonCancelled,
                    LogonFailed = logonStatus == LogonStatus.LogonFailed,
                    ServerConnectionError = job.ServerConnectionError || logonStatus == LogonStatus.ConnectionFailed,
                    TaskTemplate = taskTemplate,
                    CustomTaskTemplate = taskTemplate == null
                };
            }

            // local project, always proceed with the wizard
            return new BatchProcessingSharedData(project, files)
            {
                TaskTemplate = taskTemplate,
                CustomTaskTemplate = taskTemplate == null
            };
        }
    }
}
