namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
	/// <summary>
	/// How tags are shown in the maintenance view: with no text or by tag id.
	/// </summary>
	public enum MaintenanceTagDisplayMode
    {
        NoText,
        TagId
    }
}
