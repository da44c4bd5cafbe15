namespace Garletor.ProjectApi.Reporting
{
	/// <summary>
	/// Interface ISystemReportingEngine
	/// </summary>
	public interface ISystemReportingEngine
	{
		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		string Name { get; }
		/// <summary>
		/// Gets the display name.
		/// </summary>
		/// <value>The display name.</value>
		string DisplayName { get; }
		/// <summary>
		/// Gets the report display format.
		/// </summary>
		/// <value>The report display format.</value>
		ReportFormat ReportDisplayFormat { get; }
		/// <summary>
		/// Gets the report formats.
		/// </summary>
		/// <value>The report formats.</value>
		ReportFormat[] ReportFormats { get; }
		/// <summary>
		/// Gets the report type file filter.
		/// </summary>
		/// <value>The report type file filter.</value>
		string ReportTypeFileFilter { get; }
		/// <summary>
		/// Gets or sets the repository.
		/// </summary>
		/// <value>The repository.</value>
		ISystemReportRepository Repository { get; set; }
		/// <summary>
		/// Gets or sets the type manager.
		/// </summary>
		/// <value>The type manager.</value>
		ISystemReportTypeManager TypeManager { get; set; }
		/// <summary>
		/// Gets or sets the settings.
		/// </summary>
		/// <value>The settings.</value>
		ISettings Settings { get; set; }
		/// <summary>
		/// Initializes this instance.
		/// </summary>
		void Initialize();
		/// <summary>
		/// Gets the type of the report type parameters.
		/// </summary>
		/// <param name="reportTypeName">Name of the report type.</param>
		/// <returns>SystemReportParameter[].</returns>
		SystemReportParameter[] GetReportTypeParameters(string reportTypeName);
		/// <summary>
		/// Validates the report parameters.
		/// </summary>
		/// <param name="reportTypeName">Name of the report type.</param>
		/// <param name="parameters">The parameters.</param>
		/// <returns>SystemReportParameter[].</returns>
		SystemReportParameter[] ValidateReportParameters(string reportTypeName, SystemReportParameter[] parameters);
		/// <summary>
		/// Gets the report formats.
		/// </summary>
		/// <param name="reportId">The report identifier.</param>
		/// <returns>ReportFormat[].</returns>
		ReportFormat[] GetReportFormats(string reportId);
		/// <summary>
		/// Gets the report.
		/// </summary>
		/// <param name="reportId">The report identifier.</param>
		/// <param name="format">The format.</param>
		/// <returns>System.Byte[].</returns>
		byte[] GetReport(string reportId, ReportFormat format);
		/// <summary>
		/// Deletes the report.
		/// </summary>
		/// <param name="reportId">The report identifier.</param>
		void DeleteReport(string reportId);
		/// <summary>
		/// Deletes the reports of type.
		/// </summary>
		/// <param name="reportTypeName">Name of the report type.</param>
		void DeleteReportsOfType(string reportTypeName);
	}
}
