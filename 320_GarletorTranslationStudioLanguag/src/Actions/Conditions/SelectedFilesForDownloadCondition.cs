/*
 * Decides whether the download action is enabled by looking for files the current user could work
 * on that are not yet on disk. IsActionEnabled gathers the project files of every target language
 * of Project. It keeps those linked to a cloud task that is imported, not completed, locally
 * executable and assigned to the API user. It returns true when any kept file has no file at its
 * LocalFilePath. A user change re-runs the check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.LanguageCloudTasks;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.Common.Tasks;
using Garletor.TranslationStudio.LanguageCloud.Events;

namespace Garletor.TranslationStudio.LanguageCloud.Actions.Conditions
{
    internal class SelectedFilesForDownloadCondition : SelectedFilesCondition, ISelectedFilesForDownloadCondition
    {
        private readonly IFile _fileWrapper;
        private readonly IApiContext _apiContext;
        public SelectedFilesForDownloadCondition(IProjectManagementService projectManagementService, 
            IEventAggregator eventAggregator, 
            IFile fileWrapper,
            IApiContext apiContext) : base(projectManagementService, eventAggregator)
        {
            _fileWrapper = fileWrapper;
            _apiContext = apiContext;
            eventAggregator.GetEvent<UserChangedEvent>().Subscribe(OnUserChanged);
            _conditionIsFor = ConditionIsFor.SingleFile;
        }

        private void OnUserChanged(UserChangedEvent userChangedEvent)
        {
            UpdateValue();
        }

        protected override bool AreFilesSupported(IProjectFile[] files)
        {
            return IsActionEnabled(files);
        }

        private bool IsActionEnabled(IProjectFile[] projectFiles)
        {
            // With no project or no target languages there is nothing to download, so the action
            // stays disabled.
            if (Project?.TargetLanguages == null) return false;

            var files = new List<IProjectFile>();
            // Files come from Project's target languages, not from the array passed in.
            foreach (Language language in Project.TargetLanguages)
            {
                files.AddRange(Project.GetProjectFiles(language));
            }

            if (files.Count == 0) return false;

            var selectedFiles = new List<IProjectFile>();
            // Manual tasks are read once from the first file's project; the empty-list return
            // above keeps files[0] valid.
            var tasks = files[0].Project.ManualTasks.OfType<ICloudManualTask>();

            foreach (var file in files)
            {
                var cloudTasks = tasks.Where(t => t.Files.Select(f => f.ProjectFile.Guid).Contains(file.Guid))
                    .Select(t => t);
                
                if (cloudTasks.Any(t =>
                        t.IsImported && 
                        t.Status != TaskStatus.Completed &&
                        t.IsLocallyExecutable && 
                        t.IsTaskAssignedToUser(_apiContext.UserId)))
                {
                    selectedFiles.Add(file);
                }
            }

            // Example: three qualifying files, two present locally and one missing, gives true; if
            // all are present, the result is false.
            return selectedFiles.Any(f => !_fileWrapper.Exists(f.LocalFilePath));
        }
    }
}
