using System.Reflection;

namespace Garletor.ProjectApi.Reporting
{
	/// <summary>
	/// Interface ITaskReportTypeManager
	/// </summary>
	public interface ITaskReportTypeManager
	{
		/// <summary>
		/// Gets the type of the report type definition.
		/// </summary>
		/// <param name="taskTemplate">The task template.</param>
		/// <returns>ReportDefinition.</returns>
		ReportDefinition GetReportTypeDefinition(ITaskTemplate taskTemplate);

		/// <summary>
		/// Gets the report assembly.
		/// </summary>
		/// <param name="taskTemplate">The task template.</param>
		/// <returns>Assembly.</returns>
		Assembly GetReportAssembly(ITaskTemplate taskTemplate);
	}
}
