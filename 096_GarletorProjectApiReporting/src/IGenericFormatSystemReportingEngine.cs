namespace Garletor.ProjectApi.Reporting
{
	/// <summary>
	/// Interface IGenericFormatSystemReportingEngine
	/// </summary>
	public interface IGenericFormatSystemReportingEngine : ISystemReportingEngine
	{
		/// <summary>
		/// Creates the report.
		/// </summary>
		/// <param name="reportTypeName">Name of the report type.</param>
		/// <param name="parameters">The parameters.</param>
		/// <returns>System.String.</returns>
		string CreateReport(string reportTypeName, SystemReportParameter[] parameters);
	}
}
