namespace Garletor.ProjectApi.Reporting
{
	// used for retrieving data about report from store
	/// <summary>
	/// Class SystemReportData
	/// </summary>
	public class SystemReportData
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SystemReportData" /> class.
		/// </summary>
		public SystemReportData()
		{}

		/// <summary>
		/// The report type
		/// </summary>
		public string ReportType;
		/// <summary>
		/// The data
		/// </summary>
		public byte[] Data;
	}
}
