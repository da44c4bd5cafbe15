/*
 * Shows the modal dialogs the package creation wizard uses and returns their results as plain
 * values: moving files between packages, reporting a package operation's outcome, choosing project
 * files, and emailing a finished package through Outlook. Each call creates its own dialog and
 * disposes it before returning. The move and file selection dialogs are owned by the studio's
 * default owner window. File selection removes translatable source files that have no target
 * language files, and warns the user once if any were removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Packaging.ProjectPackageCreation;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard
{
    public class PackageCreationDialogWrapper : IPackageCreationDialogWrapper
    {
        private readonly IStudio _studio;
        private readonly IMessageService _messageService;

        public PackageCreationDialogWrapper(IStudio studio, IMessageService messageService)
        {
            _studio = studio;
            _messageService = messageService;
        }

        /// <summary>
        /// The edited files and the current and new packages are read back from the dialog before
        /// it is disposed, and only when the user confirms with OK. On any other result the flag is
        /// false and all three values are null, so callers must check the flag before using them.
        /// </summary>
        public (bool DialogResultOk,
            IProjectPackageFileData[] UpdatedFiles,
            IProjectPackageData PreviousPackage,
            IProjectPackageData NewPackage) ShowMoveToPackageDialog(
                ICreateProjectPackageWizardData wizardData,
                IProjectPackageFileData[] packageFileDatas,
                IProjectPackageData currentPackage)
        {
            using (var dialog = new MoveToPackageDialog())
            {
                dialog.Data = wizardData;
                dialog.Files = packageFileDatas;
                dialog.CurrentPackage = currentPackage;

                if (dialog.ShowDialog(_studio.DefaultOwnerWindow) == DialogResult.OK)
                {
                    return (true, dialog.Files, dialog.CurrentPackage, dialog.NewPackage);
                }
            }

            return (false, null, null, null);
        }

        public void ShowPackageOperationResultDialog(IPackageOperation packageOperation, Exception exception)
        {
            using (var dialog = new PackageOperationResultsDialog())
            {
                dialog.SetPackageOperationInfo(packageOperation,exception);
                // The dialog result is ignored; this dialog only reports the outcome.
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Returns an empty list when the dialog is not confirmed with OK.
        /// </summary>
        public List<IProjectFile> ShowProjectFileSelectionDialog(IProject project)
        {
            var selectedFiles = new List<IProjectFile>();

            using (var dialog = new ProjectFileSelectionDialog())
            {
                dialog.Project = project;

                if (dialog.ShowDialog(_studio.DefaultOwnerWindow) == DialogResult.OK)
                {
                    selectedFiles.AddRange(dialog.SelectedFiles);

                    // The returned list can be smaller than what the user picked. For example,
                    // picking three files where one is a source file with no target copies returns
                    // two files. The warning appears once, however many files were removed.
                    var translatableSourceFilesNotCopiedToTarget =
                        GetTranslatableSourceFilesNotCopiedToTarget(selectedFiles);

                    if (translatableSourceFilesNotCopiedToTarget.Count > 0)
                    {
                        foreach (var file in translatableSourceFilesNotCopiedToTarget)
                        {
                            selectedFiles.Remove(file);
                        }

                        _messageService.ShowWarning(StringResources
                            .PreviewWizardPageControl_HasTranslatableSourceFilesNotCopiedToTarget);
                    }
                }
            }

            return selectedFiles;
        }

        public bool CanSendByEmail
        {
            get
            {
                // Any exception from the Outlook check is swallowed and reported as no email
                // support.
                try
                {
                    return SendByEmailDialog.CanUseOutlook();
                }
                catch 
                {
                }

                return false;
            }
        }

		public void ShowSendByEmailDialog(string targetFolder, IProjectPackageData package)
        {
            using (var dialog = new SendByEmailDialog())
            {
                // The attachment is the package file in the target folder, named after the package
                // plus the package extension. The subject shows only its file name.
                var packagePath = Path.Combine(targetFolder, package.Name + FileTypes.ProjectPackageFileExtension);
                dialog.Subject = string.Format(StringResources.EmailingProjectPackage_Subject, Path.GetFileName(packagePath));
                dialog.AttachmentPath = packagePath;
                dialog.SendToUser = package.AssignToUser;
                // A due date of DateTime.MaxValue counts as not set, and the mail body then uses
                // the not-set text in place of a formatted date.
                dialog.Comment = string.Format(StringResources.EmailingProjectPackage_Body, package.Name, package.ManualTaskTemplate.Name, (package.DueDate < DateTime.MaxValue) ? DateTimeUtil.DateTimeToString(package.DueDate) : StringResources.Emailing_DueDate_NotSet, package.Comment);
                // The Outlook connection is opened, the message is created, and the connection is
                // closed, all in that order and inside the using block.
                dialog.ConnectToOutlook();
                dialog.NewMailMessage(false);
                dialog.CloseOutlookConnection();
            }
        }

		/// <summary>
		/// Keeps only localizable files that are source files and have no target language files, in
		/// their input order. Files of other types never match, and an empty input gives an empty
		/// list.
		/// </summary>
		private IList<IProjectFile> GetTranslatableSourceFilesNotCopiedToTarget(IList<IProjectFile> files)
        {
	        IList<IProjectFile> localResult = new List<IProjectFile>();

	        foreach (IProjectFile file in files)
	        {
		        if (file is ILocalizableFile localizableFile && localizableFile.IsSource &&
		            !localizableFile.HasTargetLanguageFiles)
		        {
			        localResult.Add(file);
		        }
	        }

	        return localResult;
        }
    }
}
