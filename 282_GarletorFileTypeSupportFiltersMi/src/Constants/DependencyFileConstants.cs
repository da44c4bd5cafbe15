namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
	/// <summary>
	/// This class contains constants that are used in CreateDependencyFiles stage.
	/// </summary>
	internal static class DependencyFileConstants
	{
		/// <summary>
		/// A const string used to set the DependencyFileId that is required to identify the dependencies.
		/// <remarks>Do not change or delete the const.</remarks>
		/// </summary>
		public const string InputFileId = "Docx.DependencyFileId";
	}
}
