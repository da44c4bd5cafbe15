/*
 * Background job that creates a project package from the wizard's choices: it creates and assigns
 * a manual task holding the selected files, runs the project's package creation operation with the
 * chosen options, then downloads the package file into the target folder. Execute subscribes a
 * StatusChanged handler before Start, so progress and cancellation pass between the job context
 * and the package operation. CompletePackageCreation decides the outcome once Start returns. On
 * failure the manual task is cancelled and an exception is thrown; on a cancel request the task is
 * removed from the project instead.
 */
using System.IO;

using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Common;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard
{
    public class CreateProjectPackageJobRequest : AbstractJobRequest, IPackageOperationJobRequest
    {
        private readonly ICreateProjectPackageWizardData _data;
        private readonly IProject _project;
        private readonly IProjectPackageData _projectPackageData;
        private readonly string _targetFolder;
        /// <summary>
        /// Null until Execute has run the operation; PackageOperation exposes it.
        /// </summary>
        private IProjectPackageCreation _projectPackageCreation;

        public CreateProjectPackageJobRequest(
            ICreateProjectPackageWizardData data,
            IProjectPackageData projectPackageData)
            : base(string.Format(StringResources.CreateProjectPackageWizard_Processing_CreatingPackage, projectPackageData.Name), true)
        {
            _data = data;
            _project = _data.Project;
            _projectPackageData = projectPackageData;
            _targetFolder = _data.TargetFolder;
        }

        public IPackageOperation PackageOperation => _projectPackageCreation;

        public override void Execute(IJobExecutionContext context)
        {
            // The task is created and assigned before the operation runs, and is passed to it as
            // its only task.
            var manualTask = BuildManualTask();
            var options = new ProjectPackageCreationOptions
            {
                ProjectTranslationMemoryOptions = _data.ProjectTranslationMemoryOptions,
                IncludeMainTranslationMemories = _data.IncludeMainTranslationMemories,
                RemoveServerBasedTranslationMemories = _data.RemoveServerBasedTranslationMemories,
                IncludeAutoSuggestDictionaries = _data.IncludeAutoSuggestDictionaries,
                IncludeTermbases = _data.IncludeTermbases,
                IncludeTermbasesForLegacyStudio = _data.IncludeTermbasesForLegacyStudio,
                IncludeReports = _data.IncludeReports,
                IncludeExistingReports = _data.IncludeExistingReports,
                RecomputeAnalysisStatistics = _data.RecomputeStatistics,
                RemoveAutomatedTranslationProviders = _data.RemoveAutomatedTranslationProviders
            };
            // Parameter order is task array, package name, comment, options; the operation itself
            // is chosen by name.
            var operationParameters = new object[]
            {
               new IManualTask[] { manualTask }, _projectPackageData.Name, _projectPackageData.Comment, options
            };

            var result = _project.ExecuteOperation("CreateProjectPackageOperation", operationParameters);
            // Expects the operation result to be an IProjectPackageCreation, since the handler and
            // Start below are used on it directly.
            _projectPackageCreation = result.Result as IProjectPackageCreation;

            // On each status change, a cancel request from the job is passed on unless the
            // creation has already failed or been cancelled, and while it is in progress its
            // percentage and description go to the job's progress.
            _projectPackageCreation.StatusChanged += (packageOperation, status) =>
            {
                if(status != PackageStatus.Failed && status != PackageStatus.Cancelled && context.CancelRequested)
                {
                    _projectPackageCreation.Cancel();
                }

                if(status == PackageStatus.InProgress)
                {
                    context.ReportProgress(packageOperation.PercentComplete, packageOperation.CurrentOperationDescription);
                }
            };

            _projectPackageCreation.Start();
            // Status is read only after Start returns.
            CompletePackageCreation(context, manualTask);
        }

        private void CompletePackageCreation(IJobExecutionContext context, IManualCollaborativeTask manualTask)
        {
            if(!context.CancelRequested)
            {
                // Without a cancel request, any status other than Completed counts as failure: the
                // task is cancelled and the exception carries the package creation.
                if(_projectPackageCreation.Status != PackageStatus.Completed)
                {
                    manualTask.Cancel();
                    throw PackageOperationFailedException.CreatePackageOperationFailedException(_projectPackageCreation, StringResources.PackageCreationFailed);
                }

                // The file is named after the package plus the project package extension, e.g. a
                // package named Batch1 is saved as Batch1 followed by that extension in the target
                // folder.
                _projectPackageCreation.DownloadPackage(Path.Combine(_targetFolder, _projectPackageData.Name + FileTypes.ProjectPackageFileExtension));
                context.ReportProgress(100);
            }
            else
            {
                // On cancel the task made for this package is removed from the project, and
                // nothing is downloaded or thrown.
                _project.RemoveManualTask(manualTask);
            }
        }

        private IManualCollaborativeTask BuildManualTask()
        {
            // Creates the task from the package's template, sets its due date, adds each task file
            // with its purpose and parent task file, then assigns it to the chosen user with the
            // package comment.
            var manualTask = (IManualCollaborativeTask)_project.CreateNewManualTask(_projectPackageData.ManualTaskTemplate);
            manualTask.DueDate = _projectPackageData.DueDate;
            foreach(var taskFile in _projectPackageData.TaskFiles)
            {
                manualTask.AddFile(taskFile.ProjectFile, taskFile.FilePurpose, taskFile.ParentTaskFile);
            }

            manualTask.Assign(_projectPackageData.AssignToUser, _projectPackageData.Comment);

            return manualTask;
        }
    }
}
