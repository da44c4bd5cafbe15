/*
 * Implements the 'AddFilesOperation' project operation. IsAllowed gates it by operation id and by
 * the injected specification. Execute reads the project data, owner window, target folder and a
 * conversion flag from args, lets the user pick files in a dialog, and passes them to a
 * FileJobExecuter built from the injected services. Only the first item of the executer's result
 * reaches the caller, as the success flag; ExecuteAsync wraps the same call in a completed task.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
    /// <summary>
    /// Supports the 'Add Files to Project' project operation. This is a little non-standard as
    /// we're having to prompt the user for input (namely what files).
    /// </summary>
    public class AddFilesOperation : FileOperationsValidations, IProjectOperation
    {
        /// <summary>
        /// IsAllowed compares this case-insensitively, so 'addfilesoperation' also matches.
        /// </summary>
        private const string OperationId = "AddFilesOperation";

        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IFileDialogOpener _fileDialogOpener;
        private readonly IJobService _jobService;
        private readonly IServerProjectService _serverProjectService;
        private readonly IWizardBuilderFactory _wizardBuilderFactory;
        private readonly IBatchProcessingWizardDataBuilder _wizardDataBuilder;

        public AddFilesOperation(IProjectOperationSpecification specification,
            IMessageService messageService, IExceptionHandlingService exceptionHandlingService,
            IFileDialogOpener fileDialogOpener, IJobService jobService,
            IServerProjectService serverProjectService,
            IWizardBuilderFactory wizardBuilderFactory, IBatchProcessingWizardDataBuilder wizardDataBuilder)
        {
            OperationSpecification = specification;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
            _fileDialogOpener = fileDialogOpener;
            _jobService = jobService;
            _serverProjectService = serverProjectService;
            _wizardBuilderFactory = wizardBuilderFactory;
            _wizardDataBuilder = wizardDataBuilder;
        }

        public IProjectOperationSpecification OperationSpecification { get; set; }

        public bool IsAllowed(IProject project, string operationId)
        {
            // && short-circuits, so the specification is only checked once the id matches.
            return OperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase) &&
                   OperationSpecification.IsSatisfiedBy(project);
        }

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            IProjectFileData projectFileData;
            IWin32Window viewContext;
            Folder selectedFolder;
            // Sets the three out values from args. args must also hold a bool at index 3, because
            // the cast below throws if that entry is missing, null or not a bool.
            AddFilesValidateCommonArguments(args, out projectFileData, out viewContext, out selectedFolder);
            var convertToTranslatableFormat = (bool)args[3];

            // Each call builds a new executer with a new wizard builder from the factory, so no
            // wizard state carries over between executions.
            FileJobExecuter fileJobExecuter = new FileJobExecuter(viewContext, _messageService, _exceptionHandlingService, _jobService, _serverProjectService, _wizardBuilderFactory.CreateBuilder(), _wizardDataBuilder);

            // The dialog is shown over viewContext and filtered by the project's file type
            // configuration; the chosen files go straight to the executer.
            var addedProjectFiles = _fileDialogOpener.OpenProjectFiles(viewContext,
                projectFileData.Project.FileTypeConfiguration.FilterManager,
                StringResources.ProjectFilesWizardPageControl_AddFilesDialogTitle, true);

            var result = fileJobExecuter.ExecuteAddFiles(selectedFolder, addedProjectFiles, projectFileData, convertToTranslatableFormat);

            return new SimpleBooleanProjectOperationResult
            {
                IsSuccesful = result.Item1
            };
        }

        /// <summary>
        /// Runs the same add on the calling thread, which owns the window the dialogs are shown over.
        /// </summary>
        public System.Threading.Tasks.Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            return System.Threading.Tasks.Task.FromResult(Execute(project, operationId, args));
        }

        /// <summary>
        /// Every AddFilesOperation equals every other, and GetHashCode returns a constant to stay
        /// consistent with that.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is AddFilesOperation;
        }

        public override int GetHashCode()
        {
            return 79580516;
        }
    }
}
