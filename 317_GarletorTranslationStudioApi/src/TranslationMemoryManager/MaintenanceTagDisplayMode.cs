namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
	/// <summary>
	/// How tags are shown in the maintenance view: with no text, by tag id or in full.
	/// </summary>
	public enum MaintenanceTagDisplayMode
    {
        NoText,
        TagId,
        // The tags shown with their content, as the maintenance settings page's defaults have them.
        ShowTags
    }
}
