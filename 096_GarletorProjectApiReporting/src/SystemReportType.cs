using System;

namespace Garletor.ProjectApi.Reporting
{
	/// <summary>
	/// Class SystemReportType
	/// </summary>
	[Serializable]
	public class SystemReportType
	{
		/// <summary>
		/// The name
		/// </summary>
		public string Name;
		/// <summary>
		/// The description
		/// </summary>
		public string Description;
		/// <summary>
		/// The engine
		/// </summary>
		public string Engine;

		/// <summary>
		/// Lists of report types show Name only, so two engines' types with one name look
		/// identical.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}
}
