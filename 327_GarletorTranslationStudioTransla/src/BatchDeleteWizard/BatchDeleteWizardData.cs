/*
 * Shared state of the batch delete wizard. The language direction and management service are fixed
 * at construction. The filter page sets Filter, and the delete job reads it and reports back
 * through DidDelete.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchDeleteWizard
{
	internal class BatchDeleteWizardData : AbstractWizardData
	{
		public ITranslationMemoryManagementService TranslationMemoryManagementService { get; private set; }

		public BatchDeleteWizardData(ITranslationMemoryLanguageDirectionManagementObject translationMemory, ITranslationMemoryManagementService translationMemoryManagementService)
		{
			TmLanguageDirection = translationMemory;
			TranslationMemoryManagementService = translationMemoryManagementService;
		}
		public ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirection { get; private set; }

		public INamedTmFilter Filter { get; set; }

		public bool DidDelete { get; set; }
	}
}
