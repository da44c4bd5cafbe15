namespace Garletor.ProjectApi.Server.Model
{
	/// <summary>
	/// Whether a project file information is to add a project file, to update it, or to update its
	/// language files only.
	/// </summary>
	public enum ProjectFileAction
	{
		Add,
		Update,
		UpdateLanguageFiles
	}
}
