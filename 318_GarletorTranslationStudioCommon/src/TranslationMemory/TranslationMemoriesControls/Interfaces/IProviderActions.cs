/*
 * Import and export operations, each run against a TM management object.
 */
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces
{
	public interface IProviderActions
	{
		void Import(ITranslationMemoryManagementObject tmManagementObject);
		void Export(ITranslationMemoryManagementObject tmManagementObject);
	}
}
