/*
 * Gathers error, warning and information message counts for a task or for a single execution
 * result.
 */
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;

namespace Garletor.TranslationStudio.Common.Tasks
{
	public static class TaskUtil
	{
		public static void GetTotalMessageCounts(IAutomaticTask t, out int errors, out int warnings, out int information)
		{
			errors = t.Result.ErrorCount;
			warnings = t.Result.WarningCount;
			information = t.Result.InformationCount;
			// Totals start from the task's own result and add each file's result; a task with 2
			// errors whose files have 1 and 3 reports 6.
			foreach (var file in t.Files)
			{
				errors += file.Result.ErrorCount;
				warnings += file.Result.WarningCount;
				information += file.Result.InformationCount;
			}
		}

		public static void GetTotalMessageCounts(IExecutionResult t, out int errors, out int warnings, out int information)
		{
			errors = t.ErrorCount;
			warnings = t.WarningCount;
			information = t.InformationCount;
		}
	}
}
