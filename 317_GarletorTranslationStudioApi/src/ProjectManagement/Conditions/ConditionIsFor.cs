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
    }
}
