using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Processing.Alignment.Api;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.AlignmentEditor.Jobs
{
	/// <summary>
	/// A background job of the alignment editor. The alignment core reports its progress to the job, and the job's
	/// cancel stops the core's work; what the core reports as errors or warnings is shown when the job ends. A job that
	/// fails shows its error text (formatted with the file it worked on) and does not go on to its after-work.
	/// </summary>
	internal abstract class AlignmentJobRequest : AbstractJobRequest
	{
		/// <summary>
		/// The file the job works on, named in its error text.
		/// </summary>
		protected string _filePath;

		/// <summary>
		/// The text shown when the job fails; {0} is the file.
		/// </summary>
		protected string _errorTextTemplate;

		private readonly List<string> _messages = new List<string>();
		private IJobExecutionContext _context;

		protected AlignmentJobRequest(string name, bool reportsProgress)
			: base(name, reportsProgress)
		{
		}

		public abstract void ExecuteJob(IJobExecutionContext context);

		public abstract void AfterJobExecute(IJob job);

		public sealed override void Execute(IJobExecutionContext context)
		{
			_context = context;
			try
			{
				ExecuteJob(context);
			}
			catch (UserCancelledException)
			{
				throw new OperationCanceledException();
			}
		}

		public sealed override void AfterExecute(IJob job)
		{
			IMessageService messageService = GlobalServices.MessageService;
			if (job.Status == JobStatus.Failed)
			{
				string errorMessage = string.Format(_errorTextTemplate ?? "{0}", _filePath);
				messageService?.ShowError(job.Exception == null ? errorMessage : errorMessage + Environment.NewLine + job.Exception.Message);
				return;
			}
			if (job.Status != JobStatus.Completed)
			{
				return;
			}
			AfterJobExecute(job);
			if (_messages.Count > 0)
			{
				messageService?.ShowWarning(string.Join(Environment.NewLine, _messages.Distinct()));
			}
		}

		/// <summary>
		/// Hands the core's progress on to the job; throws when the user cancelled the job.
		/// </summary>
		protected void ProgressHandler(object sender, AlignmentProgressEventArgs e)
		{
			if (_context == null)
			{
				return;
			}
			_context.ReportProgress(Math.Max(0, Math.Min(100, e.Progress)));
			if (_context.CancelRequested)
			{
				throw new UserCancelledException();
			}
		}

		/// <summary>
		/// Keeps the errors and warnings the core reports, to show when the job ends.
		/// </summary>
		protected void MessageReporter(object sender, MessageEventArgs e)
		{
			if (e.Level == ErrorLevel.Error || e.Level == ErrorLevel.Warning)
			{
				lock (_messages)
				{
					_messages.Add(e.Message);
				}
			}
		}
	}
}
