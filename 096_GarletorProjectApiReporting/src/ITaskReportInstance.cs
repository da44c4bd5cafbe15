using System;

namespace Garletor.ProjectApi.Reporting
{
	/// <summary>
	/// Interface ITaskReportInstance
	/// </summary>
	public interface ITaskReportInstance
	{
		/// <summary>
		/// Gets the task template.
		/// </summary>
		/// <value>The task template.</value>
		ITaskTemplate TaskTemplate { get; }
		/// <summary>
		/// Gets the task identifier.
		/// </summary>
		/// <value>The task identifier.</value>
		Guid TaskId { get; }
		/// <summary>
		/// Gets the XML.
		/// </summary>
		/// <value>The XML.</value>
		string Xml { get; }
	}
}
