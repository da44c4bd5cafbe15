using System;

namespace Garletor.ProjectApi.Reporting
{
	/// <summary>
	/// Enum SystemReportParameterState
	/// </summary>
	[Serializable]
	public enum SystemReportParameterState
	{
		/// <summary>
		/// The has outstanding dependencies
		/// </summary>
		HasOutstandingDependencies,
		/// <summary>
		/// The has missing value
		/// </summary>
		HasMissingValue,
		/// <summary>
		/// The has invalid value
		/// </summary>
		HasInvalidValue,
		/// <summary>
		/// The has valid value
		/// </summary>
		HasValidValue,
		/// <summary>
		/// The valid values unavailable
		/// </summary>
		ValidValuesUnavailable
	}
}
