namespace Garletor.ProjectApi
{
	/// <summary>
	/// represents a localizable file
	/// </summary>
	public interface ILocalizableFile : 
		ILanguageFile, IProjectFile, IObjectWithSettings
	{
		/// <summary>
		/// gets the last manual task file assigned to this object
		/// </summary>
		IManualTaskFile LastTaskFileAssignedByMe { get; }
		/// <summary>
		/// gets the manual task file assigned to this object by a diffeent user that is targeted
		/// for a phase for which the translator is assigned
		/// </summary>
		IManualTaskFile LastTaskFileAssignedToMe { get; }
		/// <summary>
		/// gets the manual task file that is LastTaskFileAssignedToMe if that object is not downloaded, or
		/// not existing otherwise (if such a file exists in the context of the project)
		/// </summary>
		IManualTaskFile LastLocalTaskFileAssignedToMe { get; }
		/// <summary>
		/// Gets the current downloaded task file
		/// </summary>
		ITaskFile CurrentTaskFile { get; }
	}
}
