/*
 * Supplies helpers for mapping reviewed documents to project files. It works out a project file's
 * native extension and checks it against the file type's supported patterns. It reports mapping
 * results through a dialog or a message, asks before removing all mappings, and lets the user pick
 * review files from a folder or a file dialog. Apart from the injected path and message services
 * it keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.BatchProcessing.FileExplorer
{
	public class DataControllerHelper : IDataControllerHelper
	{
		/// <summary>
		/// Suffix of bilingual files, stripped before the extension is read and compared without
		/// regard to case.
		/// </summary>
		private const string GarletorXliffExtension = ".sdlxliff";
		private readonly IPath _path;
		private readonly IMessageService _messageService;

		public DataControllerHelper(IPath path, IMessageService messageService)
		{
			_path = path;
			_messageService = messageService;
		}

		public string GetReviewedFileExtension(IProjectFile projectFile)
		{
			if (projectFile is ITranslatableFile translatableFile)
			{
				string currentFilename = translatableFile.CurrentFilename;
				// For "report.docx.sdlxliff" the suffix is removed, leaving "report.docx", so the
				// extension becomes ".docx"; a name without the suffix is used as it is.
				string path = currentFilename.EndsWith(GarletorXliffExtension, StringComparison.InvariantCultureIgnoreCase) ? currentFilename.Substring(0, currentFilename.Length - GarletorXliffExtension.Length) : currentFilename;
				string extension = _path.GetExtension(path);

				if (string.IsNullOrEmpty(extension))
				{
					return null;
				}

				// The wildcard expression is split on ';', e.g. "*.docx;*.docm", and the extension
				// is kept only if some pattern ends with it; null means the file is not
				// translatable, has no extension or has an unsupported one.
				string[] options = projectFile.FilterDefinition.FileTypeInformation.FileDialogWildcardExpression.Split(';');
				if (!options.Any(x => x.EndsWith(extension, StringComparison.InvariantCultureIgnoreCase)))
				{
					return null;
				}
				return extension;
			}
			return null;
		}

		public void InformUser(ITranslatableFile[] filesInProject, List<FileError> unmappedFiles, int filesAdded)
		{
			// Errors take precedence: when any file failed to map, only the error dialog is shown
			// and no success count is reported.
			if (unmappedFiles.Count > 0)
			{
				using (FileErrorsDialog dialog = new FileErrorsDialog())
				{
					dialog.FileErrors = unmappedFiles.ToArray();
					dialog.Title = StringResources.RetrofitWizardPage_FailedFilesDialogTitle;
					dialog.ErrorMessage = StringResources.RetrofitWizardPage_FailedFilesOneFile;

					dialog.ShowDialog();
				}
			}
			else
			{
				// Zero added files gives the no-match message; otherwise the message is formatted
				// with the added count and the total number of files in the project.
				_messageService.ShowInformation(filesAdded == 0
					? StringResources.RetrofitWizardPage_NoMatchingReviewedFiles
					: string.Format(StringResources.RetrofitWizardPage_SucessfullyMappedFiles, filesAdded, filesInProject.Length));
			}
		}

		public bool AskForRemoveFilesConfirmation()
		{
			return _messageService.AskYesNoQuestion(StringResources.RetrofitWizardPage_AreYouSureRemoveAll) == Buttons.Yes;
		}

		public string[] GetFilesFromFolder()
		{
			string reviewedFilesFolder = CommonPaths.BrowseBilingualReviewFilesFolder();
			// A null or empty path is treated as a cancelled folder browse.
			if (string.IsNullOrEmpty(reviewedFilesFolder))
			{
				return null;
			}

			DirectoryInfo directoryInfo = new DirectoryInfo(reviewedFilesFolder);
			// The search is recursive and takes every file whatever its extension, so non-review
			// files are returned too.
			string[] result = directoryInfo.GetFiles("*.*", SearchOption.AllDirectories).Select(x => x.FullName).ToArray();

			if (result.Length == 0)
			{
				_messageService.ShowInformation(StringResources.RetrofitWizardPage_AddFilesFromFolder_NoReviewedFile);
				return null;
			}

			return result;
		}

		public string OpenFiles(string dialogTitle, string fileFilter)
		{
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.CheckFileExists = true;
				openFileDialog.Filter = fileFilter;
				openFileDialog.Title = dialogTitle;
				// A path is returned only when the dialog ends with OK and exactly one file is
				// chosen; otherwise the result is null.
				return openFileDialog.ShowDialog() == DialogResult.OK && openFileDialog.FileNames.Length == 1
					? openFileDialog.FileName
					: null;
			}
		}
	}
}
