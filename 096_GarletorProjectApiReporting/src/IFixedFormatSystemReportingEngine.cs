namespace Garletor.ProjectApi.Reporting
{
	/// <summary>
	/// Interface IFixedFormatSystemReportingEngine
	/// </summary>
	public interface IFixedFormatSystemReportingEngine : ISystemReportingEngine
	{
		/// <summary>
		/// Creates the report.
		/// </summary>
		/// <param name="reportTypeName">Name of the report type.</param>
		/// <param name="parameters">The parameters.</param>
		/// <param name="formats">The formats.</param>
		/// <returns>System.String.</returns>
		string CreateReport(string reportTypeName, SystemReportParameter[] parameters, ReportFormat[] formats);
	}
}
