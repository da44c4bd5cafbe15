/*
 * A management object that leads to a language direction to maintain.
 */
namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
	public interface IMaintainableManagementObject: IManagementObject
	{
		ITranslationMemoryLanguageDirectionManagementObject MaintenanceObject { get; }
	}
}
