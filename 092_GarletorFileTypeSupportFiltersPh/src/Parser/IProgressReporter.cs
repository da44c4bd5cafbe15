/*
 * Declares one callback for reporting progress on the current layer.
 */
namespace Garletor.FileTypeSupport.Filters.Photoshop.Parser
{
	internal interface IProgressReporter
	{
		void ReportProgressForCurrentLayer();
	}
}
