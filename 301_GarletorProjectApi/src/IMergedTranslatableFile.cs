using Garletor.ProjectApi.Settings;


namespace Garletor.ProjectApi
{
	/// <summary>
	/// represents a merged translatable file
	/// </summary>
	public interface IMergedTranslatableFile : 
		ITranslatableFile, ILocalizableFile, ILanguageFile, IProjectFile, IObjectWithSettings
	{
		/// <summary>
		/// gets if this file is split into chunks on the server
		/// </summary>
		MergeState MergeState { get; }
		/// <summary>
		/// splits this merged translatable file into its child files
		/// </summary>
		/// <param name="childFilePaths">the child file paths</param>
		void Split(string[] childFilePaths);
		/// <summary>
		/// splits the merged file into its child files
		/// </summary>
		void Split();
		/// <summary>
		/// gets or sets the child files
		/// </summary>
		ITranslatableFile[] ChildFiles { get; set; }
		/// <summary>
		/// revert the merged document back to its original interleaved format.
		/// </summary>
		void UnSplit();
	}
}
