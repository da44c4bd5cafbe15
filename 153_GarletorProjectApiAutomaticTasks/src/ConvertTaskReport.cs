/*
 * Report for a forward conversion task, built on the shared abstract task report.
 */
using Garletor.ProjectApi;
using Garletor.Core.Globalization;
namespace Garletor.ProjectApi.AutomaticTasks.Conversion
{
    public class ConvertTaskReport : AbstractTaskReport
	{
		/// <summary>
		/// Always passes "convertForward" to the base, along with the caller's task id and source
		/// language.
		/// </summary>
		public ConvertTaskReport(TaskId taskId, Language sourceLanguage) : base("convertForward", taskId, sourceLanguage)
		{
		}
	}
}
