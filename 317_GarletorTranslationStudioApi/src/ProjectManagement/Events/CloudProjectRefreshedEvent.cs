namespace Garletor.TranslationStudio.Api.ProjectManagement.Events
{
	/// <summary>
	/// Published by the language cloud's refresh and sync project operations once a cloud project's files have been
	/// brought up to date from the cloud; the files view's folder tree builds its folders again and lists the files anew.
	/// </summary>
	public class CloudProjectRefreshedEvent
	{
	}
}
