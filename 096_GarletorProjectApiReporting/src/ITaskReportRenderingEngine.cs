using System.Collections.Generic;

namespace Garletor.ProjectApi.Reporting
{
	/// <summary>
	/// Interface ITaskReportRenderingEngine
	/// </summary>
	public interface ITaskReportRenderingEngine
	{
		/// <summary>
		/// Gets the report formats.
		/// </summary>
		/// <value>The report formats.</value>
		IReadOnlyCollection<ReportFormat> ReportFormats { get; }

		/// <summary>
		/// Renders the report.
		/// </summary>
		/// <param name="taskReportInstance">The task report instance.</param>
		/// <param name="format">The format.</param>
		/// <returns>System.Byte[].</returns>
		byte[] RenderReport(ITaskReportInstance taskReportInstance, ReportFormat format);

		/// <summary>
		/// Renders the report.
		/// </summary>
		/// <param name="taskReportInstance">The task report instance.</param>
		/// <param name="customTemplateData">The custom template data.</param>
		/// <param name="format">The format.</param>
		/// <returns>System.Byte[].</returns>
		byte[] RenderReport(ITaskReportInstance taskReportInstance, byte[] customTemplateData, ReportFormat format);
	}
}
