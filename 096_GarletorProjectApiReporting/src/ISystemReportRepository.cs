namespace Garletor.ProjectApi.Reporting
{
	/// <summary>
	/// Interface ISystemReportRepository
	/// </summary>
	public interface ISystemReportRepository
	{
		/// <summary>
		/// Stores the report.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="reportTypeName">Name of the report type.</param>
		/// <param name="data">The data.</param>
		/// <returns>System.String.</returns>
		string StoreReport(string source, string reportTypeName, byte[] data);
		/// <summary>
		/// Stores the report.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="reportTypeName">Name of the report type.</param>
		/// <param name="renditions">The renditions.</param>
		/// <param name="formats">The formats.</param>
		/// <returns>System.String.</returns>
		string StoreReport(string source, string reportTypeName, byte[][] renditions, ReportFormat[] formats);
		/// <summary>
		/// Deletes the report.
		/// </summary>
		/// <param name="reportId">The report identifier.</param>
		void DeleteReport(string reportId);
		/// <summary>
		/// Retrieves the report.
		/// </summary>
		/// <param name="reportId">The report identifier.</param>
		/// <returns>SystemReportData.</returns>
		SystemReportData RetrieveReport(string reportId);
		/// <summary>
		/// Retrieves the report.
		/// </summary>
		/// <param name="reportId">The report identifier.</param>
		/// <param name="format">The format.</param>
		/// <returns>SystemReportData.</returns>
		SystemReportData RetrieveReport(string reportId, ReportFormat format);
		/// <summary>
		/// Deletes the reports of type.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="reportTypeName">Name of the report type.</param>
		void DeleteReportsOfType(string source, string reportTypeName);
	}
}
