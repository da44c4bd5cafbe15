namespace Garletor.TranslationStudio.Common.Files
{
	/// <summary>
	/// How <see cref="Folder.CreateFileStructure(Garletor.ProjectApi.IProjectFile[], string, FileStructureMode)"/>
	/// lays the files out.
	/// </summary>
	public enum FileStructureMode
	{
		/// <summary>
		/// Each file sits in the folder its path in the project names.
		/// </summary>
		Hierarchical
	}
}
