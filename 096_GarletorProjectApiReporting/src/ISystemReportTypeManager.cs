namespace Garletor.ProjectApi.Reporting
{
	/// <summary>
	/// Interface ISystemReportTypeManager
	/// </summary>
	public interface ISystemReportTypeManager
	{
		/// <summary>
		/// Gets the report types.
		/// </summary>
		/// <param name="engine">The engine.</param>
		/// <returns>SystemReportType[].</returns>
		SystemReportType[] GetReportTypes(string engine);
		/// <summary>
		/// Adds the type of the report.
		/// </summary>
		/// <param name="engine">The engine.</param>
		/// <param name="name">The name.</param>
		/// <param name="description">The description.</param>
		/// <param name="definition">The definition.</param>
		void AddReportType(string engine, string name, string description, ReportDefinition definition);
		/// <summary>
		/// Updates the type of the report.
		/// </summary>
		/// <param name="engine">The engine.</param>
		/// <param name="name">The name.</param>
		/// <param name="description">The description.</param>
		/// <param name="definition">The definition.</param>
		void UpdateReportType(string engine, string name, string description, ReportDefinition definition);
		/// <summary>
		/// Deletes the type of the report.
		/// </summary>
		/// <param name="engine">The engine.</param>
		/// <param name="name">The name.</param>
		void DeleteReportType(string engine, string name);
		/// <summary>
		/// Gets the type of the report type definition.
		/// </summary>
		/// <param name="engine">The engine.</param>
		/// <param name="name">The name.</param>
		/// <returns>ReportDefinition.</returns>
		ReportDefinition GetReportTypeDefinition(string engine, string name);
	}
}
