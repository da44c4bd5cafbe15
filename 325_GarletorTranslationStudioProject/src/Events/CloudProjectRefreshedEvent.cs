namespace Garletor.TranslationStudio.ProjectManagement.Events
{
	/// <summary>
	/// Published when a cloud project's files have been refreshed from the cloud; the files view's folder tree builds
	/// its folders again and lists the files anew.
	/// </summary>
	public class CloudProjectRefreshedEvent
	{
	}
}
