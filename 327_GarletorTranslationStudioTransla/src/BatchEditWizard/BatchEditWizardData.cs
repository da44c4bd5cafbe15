/*
 * Carries the state shared between the batch edit wizard pages and the job. The target language
 * direction and the management service are fixed at construction. The EditScript is assigned
 * later, and the job writes DidEdit after it runs.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard
{
	internal class BatchEditWizardData : AbstractWizardData
	{
		public ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirection { get; private set; }
		/// <summary>
		/// May be null; the job checks for null before asking it to close maintenance sessions.
		/// </summary>
		public ITranslationMemoryManagementService TranslationMemoryManagementService { get; }

		public EditScript EditScript { get; set; }

		public bool DidEdit { get; set; }

		public BatchEditWizardData(
			ITranslationMemoryLanguageDirectionManagementObject tmLanguageDirection,
			ITranslationMemoryManagementService translationMemoryManagementService)
		{
			TmLanguageDirection = tmLanguageDirection;
			TranslationMemoryManagementService = translationMemoryManagementService;
		}
	}
}
