namespace Garletor.FileTypeSupport.Filters.Xliff2.Constants
{
	/// <summary>
	/// Constants for dependency file
	/// </summary>
	internal static class DependencyFileConstants
	{
		/// <summary>
		/// Key under which the input file is stored as a dependency file.
		/// </summary>
		public const string InputFileId = "Xliff2.DependencyFileId";
	}
}
