/*
 * Job that deletes one file path, reporting 0 percent before the delete and 100 percent with a
 * completed status after it; if File.Delete throws, the final report never happens.
 */
using System.IO;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Common.Jobs
{
	public class DeleteJobRequest:AbstractJobRequest
	{
		private readonly string _filePath;

		public DeleteJobRequest(string filePath): base(StringResources.DeleteJobRequest_Name, true)
		{
			_filePath = filePath;
		}

		public override void Execute(IJobExecutionContext context)
		{
			context.ReportProgress(0);
			File.Delete(_filePath);
			context.ReportProgress(100, StringResources.TaskStatus_Completed);
		}
	}
}
