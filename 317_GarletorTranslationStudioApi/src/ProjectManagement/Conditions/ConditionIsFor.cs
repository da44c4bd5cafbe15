namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
	/// <summary>
	/// NotSet is the default value, 0, for an unassigned condition.
	/// </summary>
	public enum ConditionIsFor
    {
        NotSet,
        LocalProject,
        LanguageCloudProject,
        ServerProject,
        SingleFile,
        /// <summary>Files selected in a project of any kind, in the files view or the projects view.</summary>
        FileAndProject,
        /// <summary>Any selected file, of a project of any kind.</summary>
        BothAnyFile,
        /// <summary>The selected files, of a project of any kind.</summary>
        Selected,
    }
}
