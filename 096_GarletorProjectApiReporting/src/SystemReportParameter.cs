using System;

namespace Garletor.ProjectApi.Reporting
{
	/// <summary>
	/// Class SystemReportParameter
	/// </summary>
	[Serializable]
	public class SystemReportParameter
	{
		/// <summary>
		/// Parameterless constructor for serialization. PromptUser starts true, so a new parameter
		/// is prompted for unless a caller clears it; every other field starts at its default
		/// (null, false, or the first State value, HasOutstandingDependencies). Values is an object
		/// array so one parameter can carry several values when MultiValue is set.
		/// </summary>
		public SystemReportParameter()
		{}

		/// <summary>
		/// The name
		/// </summary>
		public string Name;
		/// <summary>
		/// The display name
		/// </summary>
		public string DisplayName;
		/// <summary>
		/// The type
		/// </summary>
		public string Type;
		/// <summary>
		/// The multi value
		/// </summary>
		public bool MultiValue;
		/// <summary>
		/// The optional
		/// </summary>
		public bool Optional;
		/// <summary>
		/// The valid values
		/// </summary>
		public SystemReportParameterValue[] ValidValues;
		/// <summary>
		/// The dependencies
		/// </summary>
		public string[] Dependencies;
		/// <summary>
		/// The state
		/// </summary>
		public SystemReportParameterState State;
		/// <summary>
		/// The values
		/// </summary>
		public object[] Values;
		/// <summary>
		/// The dynamic valid values
		/// </summary>
		public bool DynamicValidValues;
		/// <summary>
		/// The prompt user
		/// </summary>
		public bool PromptUser = true;
	}
}
