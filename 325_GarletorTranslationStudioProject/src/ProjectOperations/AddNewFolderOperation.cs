/*
 * Project operation that asks the user for a folder name in a modal dialog and adds that folder
 * under a given parent in the project's file data. Execute unpacks and checks a four-element
 * argument array, then hands the parent folder, file data and tree control to CreateNewFolder,
 * which runs the dialog, the add and the tree selection in that order. A null folder from
 * CreateNewFolder, whether the dialog was cancelled or the add threw, becomes an unsuccessful
 * result; any other folder is returned as both the success flag's cause and the payload.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
    public class AddNewFolderOperation : AbstractProjectOperation
    {
        private const string OperationId = "AddNewFolderOperation";
        private readonly IExceptionHandlingService _exceptionHandlingService;

        public AddNewFolderOperation(IProjectOperationSpecification projectOperationSpecification,
            IExceptionHandlingService exceptionHandlingService) :
                base(projectOperationSpecification)
        {
            _exceptionHandlingService = exceptionHandlingService;
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            if (args == null)
            {
                throw new ArgumentNullException(StringResources.NullArgumentReceived);
            }

            // Arguments are read by position, so exactly four slots are expected.
            if (args.Length != 4)
            {
                throw new ArgumentException(StringResources.WrongNumberOfArgumentsReceived);
            }

            // The as casts yield null on a wrong type, which the check below turns into an
            // ArgumentException for the folder and the file data.
            var parentFolder = args[0] as Folder;
            var fileData = args[1] as ProjectFileData;
            var folderTreeControl = args[3] as FolderTreeControl;
            if (parentFolder == null || fileData == null)
            {
                throw new ArgumentException(StringResources.InvalidTypeReceivedAsArgument);
            }

            var newFolder = CreateNewFolder(parentFolder, fileData, folderTreeControl);

            return new SimpleBooleanProjectOperationResult
            {
                IsSuccesful = newFolder != null,
                Result = newFolder
            };
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            // The id must match exactly (ordinal, case-sensitive), and the base class's check must
            // also pass.
            return operationId.Equals(OperationId) && base.IsAllowed(project, operationId);
        }


        public Folder CreateNewFolder(Folder parentFolder, ProjectFileData fileData, FolderTreeControl folderTreeControl)
        {
            var dialog = new NewFolderDialog { ParentFolder = parentFolder };
            var result = dialog.ShowDialog();
            // ShowDialog returns a nullable bool; both false and null count as a cancel, and
            // nothing is added.
            if (result != true)
            {
                return null;
            }

            try
            {
                // The add and the tree selection sit inside one try, so a failure in either goes
                // to the exception handling service and is reported as null instead of being
                // thrown to the caller.
                Folder createdFolder = fileData.AddFolder(parentFolder, dialog.FolderName);
                folderTreeControl.SelectFolder(createdFolder.FullPath);
                return createdFolder;
            }
            catch (Exception exc)
            {
                _exceptionHandlingService.HandleException(exc);
                return null;
            }
        }

        /// <summary>
        /// Equality is by type, so any two instances compare equal, which matches the constant hash
        /// code below.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is AddNewFolderOperation;
        }

        public override int GetHashCode()
        {
            return 86805622;
        }
    }
}
