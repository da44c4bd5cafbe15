namespace Garletor.ProjectApi.Server.Model.ProjectTemplates
{
	/// <summary>
	/// Marks that a server project template has translation memory task settings; the client reads none
	/// of their values.
	/// </summary>
	public class ProjectTranslationMemoryTaskSettings
	{
	}
}
