namespace Garletor.TranslationStudio.ProjectManagement.Settings.Terminology
{
	/// <summary>
	/// Published when the termbase fields page has saved the fields chosen for the project termbases' hits.
	/// </summary>
	public class SelectedFieldsChangedEvent
	{
	}
}
