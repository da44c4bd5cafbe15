/*
 * Contract with one call that reports progress for the current shape.
 */
namespace Garletor.FileTypeSupport.Filters.Visio.Parser
{
	internal interface IProgressReporter
	{
		void ReportProgressForCurrentShape();
	}
}
