/*
 * Declares the dialogs that can be launched for translation memory management: wizards that create
 * or open file-based and server-based TMs, pickers for server-based TMs and their language
 * directions, and dialogs for language resource groups and templates. The create and open wizard
 * methods take a wizard data object and return a bool, while the pickers return what was selected.
 */
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.ServerBasedTranslationMemoryWizard;
using Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.ServerConnectionPlugin;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls {
	public interface ITMManagementServiceDialogLauncher {

		ILanguageResourcesTemplate ShowCreateLanguageResourceGroup(IMessageService messageService);
		bool ShowCreateServerBasedTranslationMemory(ServerBasedTranslationMemoryWizardData data);
		bool ShowCreateTranslationMemory(FileBasedTranslationMemoryWizardData data);
		bool ShowOpenServerBasedTranslationMemory(OpenTranslationMemoryWizard.ServerBased.OpenServerBasedTmWizardData data);
		/// <summary>
		/// languagePairs defaults to null, so callers may omit it.
		/// </summary>
		ITranslationMemory ShowSelectServerBasedTranslationMemory(IServerConnectionService serverConnectionService, LanguagePair[] languagePairs = null);
		/// <summary>
		/// Works on one server-based TM already chosen, unlike the pickers that take a connection
		/// service.
		/// </summary>
		ITranslationMemoryLanguageDirection ShowSelectServerBasedTranslationMemoryLanguageDirection(ServerBasedTranslationMemory serverBasedTranslationMemory);
		System.Collections.Generic.List<ITranslationMemory> ShowSelectServerBasedTranslationMemoryList(IServerConnectionService serverConnectionService, LanguagePair[] languagePairs = null);
		string[] ShowOpenLanguageResourceGroups();
		void ShowLanguageResourceTemplatePropertiesDialog(ILanguageResourceGroupTemplateManagementObject lrgTemplateManagementObject);
	}
}
