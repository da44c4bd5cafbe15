using System;

namespace Garletor.ProjectApi.Reporting
{
	/// <summary>
	/// Class SystemReportParameterValue
	/// </summary>
	[Serializable]
	public class SystemReportParameterValue
	{
		/// <summary>
		/// The value
		/// </summary>
		public object Value;
		/// <summary>
		/// The display name
		/// </summary>
		public string DisplayName;

		/// <summary>
		/// A list showing these values displays DisplayName, not Value; a null DisplayName gives
		/// null.
		/// </summary>
		public override string ToString()
		{
			return DisplayName;
		}
	}
}
