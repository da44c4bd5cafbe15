/*
 * Gives setup code the TM management object to work on and a settable read-only flag.
 */
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties {
	public interface ITranslationMemorySetupContext {
		ITranslationMemoryManagementObject TranslationMemoryManagementObject { get; }
		bool ReadOnly { get; set; }
	}
}
