/*
 * Delegate types for events about a translation memory or a language resource group.
 */
namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
	public delegate void TranslationMemoryManagementObjectEventHandler(ITranslationMemoryManagementObject tm);

	/// <summary>
	/// Gets the resource group's management object, not a translation memory.
	/// </summary>
	public delegate void LanguageResourceGroupManagementObjectEventHandler(
        ILanguageResourceGroupTemplateManagementObject resourceGroup);
}
