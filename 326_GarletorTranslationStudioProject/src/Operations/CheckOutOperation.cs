/*
 * Runs a full check-out job: an optional automatic check-in, the server check-out, and then a
 * download of the latest server version of selected files. The download reports progress and
 * supports cancellation. The server steps are separate operations dispatched through the project
 * by name, while the downloads are done here. The arguments are stored in fields during an Execute
 * call so the helpers and the download callback can read them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
	internal class CheckOutOperation : AbstractProjectOperation, IProjectOperation
	{
		private readonly IDirectory _directoryWrapper;
		private List<IProjectFile> _filesToCheckOut;
		private List<IProjectFile> _filesToDownload;
		private IJobExecutionContext _context;
		private IProject _project;

		private static string Id => "CheckOutOperation";

		public CheckOutOperation(IProjectOperationSpecification specification, IDirectory directoryWrapper)
			: base(specification)
		{
			_directoryWrapper = directoryWrapper;
		}

		public override bool IsAllowed(IProject project, string operationId)
		{
			return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
		}

		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			ValidateArguments(args);

			(_filesToCheckOut, _filesToDownload, _context) = GetArguments(args);
			_project = project;

			// The automatic check-in runs before the check-out, and its result is not checked.
			if (_filesToDownload.Any())
			{
				// automatically check in files if necessary
				_project.ExecuteOperation("AutomaticCheckInOperation", new object[] { _filesToCheckOut, _filesToDownload });
			}

			if (_filesToCheckOut.Any())
			{
				// check out files
				_context.ReportProgress(0, StringResources.CheckOut_CheckingOut);
				IProjectOperationResult result = _project.ExecuteOperation("CheckOutFilesOperation", new object[] { _filesToCheckOut });
				// A failed check-out stops the job before any download starts, and the failure
				// result is returned unchanged.
				if (!result.IsSuccesful)
				{
					return result;
				}
			}
				
			// Files that are checked out, are new locally and are not being downloaded keep their
			// local content. ProjectFileIdComparer decides which files count as the same when the
			// downloads are excluded.
			var needToForceKeepLocalChanges = _filesToCheckOut.Where(f => f.LocalFileState == LocalFileState.New).Except(_filesToDownload, new ProjectFileIdComparer());
			foreach(IProjectFile file in needToForceKeepLocalChanges)
			{
				file.ForceKeepLocalChanges();
			}
			 
			// download files
			var totalBytes = _filesToDownload.Select(f => f.Size).Sum();
			long bytesSoFar = 0;
			var cancelRequested = false;
			foreach (var file in _filesToDownload)
			{
				var dir = Path.GetDirectoryName(file.LocalFilePath);
				if (!_directoryWrapper.Exists(dir))
				{
					_directoryWrapper.CreateDirectory(dir);
				}

				_context.ReportProgress(0, GetCurrentFilename(file));

				// These copies fix the byte offset and the file for this iteration's callback,
				// because bytesSoFar advances after each download.
				var soFar = bytesSoFar;
				var downloadingFile = file;
				
				file.DownloadLatestServerVersion((sender, e) =>
				{
					// Example: files of 300 and 700 bytes give totalBytes 1000. When 350 bytes of
					// the second file have arrived, soFar is 300 and progress is 100 * 650 / 1000
					// = 65.
					var progress = (100 * (soFar + e.BytesTransferred)) / totalBytes;
					_context.ReportProgress((int)progress, GetCurrentFilename(downloadingFile));

					if (_context.CancelRequested)
					{
						// Setting e.Cancel asks the download to stop, and the flag ends the loop
						// after this file, so no later file is started.
						e.Cancel = true;
						cancelRequested = true;
					}

				}, true);

				bytesSoFar += file.Size;
				if (cancelRequested)
				{
					break;
				}
			}

			// The check-out is undone only if files were checked out. The job still reports
			// completion and success after a cancel.
			if (cancelRequested && _filesToCheckOut.Any())
			{
				_context.ReportProgress(100, StringResources.CheckOut_Cancelling);
				_project.ExecuteOperation("CancelCheckOutLanguageFilesOperation", new object[] { _filesToCheckOut });
			}

			_context.ReportProgress(100, StringResources.CheckOut_Completed);
			return new SimpleBooleanProjectOperationResult { IsSuccesful = true };
		}

		private static string GetCurrentFilename(IProjectFile pf)
		{
			// Translatable files report their current filename, and other files report their plain
			// Filename.
			var languageFile = pf as ITranslatableFile;
			return languageFile == null ? pf.Filename : languageFile.CurrentFilename;
		}

		private (List<IProjectFile>, List<IProjectFile>, IJobExecutionContext) GetArguments(object[] args)
		{
			return ((List<IProjectFile>)args[0], (List<IProjectFile>)args[1], (IJobExecutionContext)args[2]);
		}

		private void ValidateArguments(object[] args)
		{
			if (args == null)
				throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);
			if (args.Length != 3)
				throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);

			if (!(args[0] is IEnumerable<IProjectFile>))
				throw new ArgumentException(string.Format(StringResources.ProjectOperation_WrongArgumentType, typeof(List<IProjectFile>), 1));

			if (!(args[1] is IEnumerable<IProjectFile>))
				throw new ArgumentException(string.Format(StringResources.ProjectOperation_WrongArgumentType, typeof(List<IProjectFile>), 2));

			if (!(args[2] is IJobExecutionContext))
				throw new ArgumentException(string.Format(StringResources.ProjectOperation_WrongArgumentType, typeof(IJobExecutionContext), 3));
		}

	}
}
