namespace Garletor.FileTypeSupport.Filters.Xliff2.Constants
{
	/// <summary>
	/// Xliff2 filter constants for context information
	/// </summary>
	internal static class ContextInformationConstants
	{
		/// <summary>
		/// Context type names used for the file, group and unit levels.
		/// </summary>
		public const string FileContextType = "File";
		public const string GroupContextType = "Group";
		public const string UnitContextType = "Unit";
	}
}
