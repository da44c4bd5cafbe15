/*
 * Base for jobs that run file operations against project file data. The constructor keeps only the
 * given paths that exist as files. Execute subscribes to the file data's progress, task-failed,
 * error and warning events, runs the subclass's ExecuteFilesOperations, then unsubscribes in a
 * finally block. While the operations run, progress and cancel requests pass through the job
 * execution context. Task failures, file errors and warnings are raised again as this request's
 * own events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Interfaces;

namespace Garletor.TranslationStudio.Common.Jobs
{
	public abstract class AbstractFileJobRequest : AbstractJobRequest
	{
		
		/// <summary>
		/// The four handlers are built once in the constructor, so the same delegate instances are
		/// added in Execute and removed in its finally block.
		/// </summary>
		private readonly GenericCancelableProgressEventHandler _handler;
		private readonly TaskFailedEventHandler _taskFailedEventHandler;
		private readonly ErrorAddingFileEventHandler _errorAddingFileEventHandler;
		private readonly WarningAddingFileEventHandler _warningAddingFileEventHandler;
		/// <summary>
		/// Set at the start of Execute; the progress and error handlers read it, so they depend on
		/// Execute having run first.
		/// </summary>
		private IJobExecutionContext _context;
		public event TaskFailedEventHandler TaskFailed;

		
		public event ErrorAddingFileEventHandler ErrorAddingFile;

		public event WarningAddingFileEventHandler WarningAddingFile;
		/// <summary>
		/// Collects paths the file operations report as bad; subclasses pass this list into the
		/// file data calls.
		/// </summary>
		public List<string> BadFiles { get; set; }

		protected IProjectFileData FileData { get; set; }

		protected List<string> Files { get; set; }

		protected Folder TargetFolder { get; set; }
		
		
		protected AbstractFileJobRequest(IProjectFileData fileData, Folder targetFolder, ICollection<string> paths,string jobName):
			base(jobName, true)
		{
			BadFiles = new List<string>();
			FileData = fileData;
			Files = new List<string>();
			TargetFolder = targetFolder;
	

			// FileInfo.Exists is false for directories and for missing paths, so only existing
			// files are kept; an empty or malformed path makes the FileInfo constructor throw.
			foreach (var path in paths)
			{
				var checkFile = new FileInfo(path);
				
				
				if (checkFile.Exists)
				{
					Files.Add(path);
				}
			}

			_handler = OnProgress;
			_taskFailedEventHandler = OnTaskFailed;
			_errorAddingFileEventHandler = OnErrorAddingFile;
			_warningAddingFileEventHandler = OnWarningAddingFile;
		}

		public override void Execute(IJobExecutionContext context)
		{
			try
			{
				// Stored before subscribing, because the handlers read it as soon as file data
				// raises an event.
				_context = context;	
				FileData.Progress += _handler;
				FileData.TaskFailed += _taskFailedEventHandler;
				FileData.ErrorAddingFile += _errorAddingFileEventHandler;
				FileData.WarningAddingFile += _warningAddingFileEventHandler;

				ExecuteFilesOperations();
			}
			finally
			{

				// Runs whether or not the operations throw, so file data stops calling into this
				// request and its added-folders history is cleared.
				FileData.ClearListOfAddedFoldersHistory();
				FileData.Progress -= _handler;
				FileData.TaskFailed -= _taskFailedEventHandler;
				FileData.ErrorAddingFile -= _errorAddingFileEventHandler;
				FileData.WarningAddingFile -= _warningAddingFileEventHandler;
			}
		}
        
		protected abstract void ExecuteFilesOperations();

		

		/// <summary>
		/// Forwards progress to the context and turns a pending cancel request into the file data's
		/// ref cancel flag; it never resets a flag that is already set.
		/// </summary>
		private void OnProgress(string description, int percent, ref bool cancel)
		{
			_context.ReportProgress(percent, description);
			if (_context.CancelRequested)
			{
				cancel = true;
			}
		}

		private void OnTaskFailed(IAutomaticTask task)
		{
			TaskFailed?.Invoke(task);
		}

		/// <summary>
		/// With subscribers, they decide through the ref flag, and a set flag also cancels the job
		/// context; with no subscriber, any error cancels both.
		/// </summary>
		private void OnErrorAddingFile(string file, Exception ex, ref bool cancel)
		{
			var action = ErrorAddingFile;
			if (action != null)
			{
				action(file, ex, ref cancel);
				if (cancel)
				{
					_context.Cancel();
				}
			}
			else
			{
				cancel = true;
				_context.Cancel();
			}
		}

		private void OnWarningAddingFile(string file)
		{
			WarningAddingFile?.Invoke(file);
		}
	}
}
