/*
 * Replaces one translatable file in a project with a file the user picks from disk, as a
 * synchronous project operation. Execute validates the shared arguments, opens a file dialog
 * filtered by the project's file types, then requires the picked file to exist and to have the
 * same extension as the file being replaced. For a published project it also requires the current
 * user to be assigned the file or to have checkout permission. The update runs as an
 * UpdateFileJobRequest through a FileJobExecuter, whose boolean outcome becomes the operation
 * result; every earlier exit returns IsSuccesful false.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Common.Jobs;
using Garletor.TranslationStudio.Common.Server;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
    public class UpdateFileOperation : FileOperationsValidations, IProjectOperation
    {
        private const string OperationId = "UpdateFilesOperation";
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IJobService _jobService;
        private readonly IFileDialogOpener _fileDialogOpener;
        private readonly IFile _fileWrapper;
        private readonly IServerProjectService _serverProjectService;
        private readonly IWizardBuilderFactory _wizardBuilderFactory;
        private readonly IBatchProcessingWizardDataBuilder _wizardDataBuilder;

        public UpdateFileOperation(IProjectOperationSpecification specification, IMessageService messageService,
            IExceptionHandlingService exceptionHandlingService, IJobService jobService, IFileDialogOpener fileDialogOpener,
            IFile fileWrapper, IServerProjectService serverProjectService, IWizardBuilderFactory wizardBuilderFactory,
            IBatchProcessingWizardDataBuilder wizardDataBuilder)
        {
            OperationSpecification = specification;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
            _jobService = jobService;
            _fileDialogOpener = fileDialogOpener;
            _fileWrapper = fileWrapper;
            _serverProjectService = serverProjectService;
            _wizardBuilderFactory = wizardBuilderFactory;
            _wizardDataBuilder = wizardDataBuilder;
        }

        ///<inheritdoc/>
        public IProjectOperationSpecification OperationSpecification { get; set; }

        ///<inheritdoc/>
        public bool IsAllowed(IProject project, string operationId)
        {
            // Both the id and the injected specification must accept the project; the
            // specification is settable, so it can be replaced after construction.
            return OperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase) && OperationSpecification.IsSatisfiedBy(project);
        }

        ///<inheritdoc/>
        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            // The base validation reads the project data, parent window and target folder from
            // args; the file to replace is expected at args[3].
            AddFilesValidateCommonArguments(args, out IProjectFileData projectData, out IWin32Window parentWindow, out Folder targetFolder);

            var fileNeedsUpdate = args[3] as ITranslatableFile;
            // A new wizard builder is created on each call, so each execution gets its own
            // executer.
            var jobExecuter = new FileJobExecuter(parentWindow, _messageService, _exceptionHandlingService, _jobService,
                _serverProjectService, _wizardBuilderFactory.CreateBuilder(), _wizardDataBuilder);

            var updateFiles = _fileDialogOpener.OpenProjectFiles(parentWindow,
                projectData.Project.FileTypeConfiguration.FilterManager,
                StringResources.ProjectFilesWizardPageControl_AddFilesDialogTitle, false);

            // A null dialog result or a picked path that does not exist ends in a false result
            // without any message.
            if (updateFiles != null && _fileWrapper.Exists(updateFiles.SingleOrDefault()))
            {
                // Extensions are compared as exact strings, so report.docx against report.DOCX
                // counts as a different file type and shows the warning.
                bool hasSameFileType = System.IO.Path.GetExtension(updateFiles.Single()) == System.IO.Path.GetExtension(fileNeedsUpdate.Filename);

                if (!hasSameFileType)
                {
                    _messageService.ShowWarning(StringResources.UpdateDifferentFileTypeWarning);
                    return new SimpleBooleanProjectOperationResult
                    {
                        IsSuccesful = false
                    };
                }

                // Only published projects get the permission check; for others, any existing file
                // of the same type goes straight to the job.
                if (projectData.Project.IsPublished)
                {
                    var canUpdateFIle = IsFileAssignedToCurrentUser(fileNeedsUpdate);
                    if (!canUpdateFIle)
                    {
                        // Assignment is checked first; the checkout-permission check runs only
                        // when the current user is not an assignee.
                        canUpdateFIle = projectData.Project.HasUserPermissionToCheckoutFiles(new IProjectFile[] { fileNeedsUpdate }, false);
                        if (!canUpdateFIle)
                        {
                            _messageService.ShowInformation(StringResources.CheckOut_FilesNotAssignedToUser);
                            return new SimpleBooleanProjectOperationResult
                            {
                                IsSuccesful = false
                            };
                        }
                    }
                }

                // The request carries the picked path collection and the single file it replaces.
                var request = new UpdateFileJobRequest(projectData, targetFolder, updateFiles, new ITranslatableFile[] { fileNeedsUpdate });

                return new SimpleBooleanProjectOperationResult
                {
                    IsSuccesful = jobExecuter.ExecuteFileOperation(request, projectData.Project)
                };
            }

            return new SimpleBooleanProjectOperationResult
            {
                IsSuccesful = false
            };
        }

        ///<inheritdoc/>
        public Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            // Only the synchronous Execute is supported; callers awaiting this get
            // NotSupportedException.
            throw new NotSupportedException();
        }

        private static bool IsFileAssignedToCurrentUser(IProjectFile file)
        {
            // Only the first assignment flagged as current is used; with none, the file counts as
            // not assigned.
            var currentAssignment = file.FileAssignments.FirstOrDefault(item => item.IsCurrentAssignment);
            // Assignee ids are compared to the project's server user name ignoring case, so UserA
            // matches usera.
            return currentAssignment != null && currentAssignment.Assignees.Any(user => string.Compare(user.UserId, file.Project.ServerUserName, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public override bool Equals(object obj)
        {
            // Any two instances are equal, consistent with the constant hash code below.
            return obj is UpdateFileOperation;
        }

        public override int GetHashCode()
        {
            return 77963118;
        }
    }
}
