using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
#if TM_SERVER_WIZARDS
using Garletor.TranslationStudio.TranslationMemoryManager.ServerBasedTranslationMemoryWizard;
#endif
using Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.ServerConnectionPlugin;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls {
	/// <summary>
	/// Opens the dialogs for creating, opening and selecting translation memories and language
	/// resource groups. The bool methods return their outcome, and the data objects passed in carry
	/// the wizard input.
	/// </summary>
	public interface ITMManagementServiceDialogLauncher {

		ILanguageResourcesTemplate ShowCreateLanguageResourceGroup(IMessageService messageService);
#if TM_SERVER_WIZARDS
		bool ShowCreateServerBasedTranslationMemory(ServerBasedTranslationMemoryWizardData data);
#endif
		bool ShowCreateTranslationMemory(FileBasedTranslationMemoryWizardData data);
#if TM_SERVER_WIZARDS
		bool ShowOpenServerBasedTranslationMemory(OpenTranslationMemoryWizard.ServerBased.OpenServerBasedTmWizardData data);
		/// <summary>
		/// languagePairs is optional and may be left null. The list variant below takes the same
		/// optional argument.
		/// </summary>
		ITranslationMemory ShowSelectServerBasedTranslationMemory(IServerConnectionService serverConnectionService, LanguagePair[] languagePairs = null);
		ITranslationMemoryLanguageDirection ShowSelectServerBasedTranslationMemoryLanguageDirection(ServerBasedTranslationMemory serverBasedTranslationMemory);
		System.Collections.Generic.List<ITranslationMemory> ShowSelectServerBasedTranslationMemoryList(IServerConnectionService serverConnectionService, LanguagePair[] languagePairs = null);
#endif
		string[] ShowOpenLanguageResourceGroups();
		void ShowLanguageResourceTemplatePropertiesDialog(ILanguageResourceGroupTemplateManagementObject lrgTemplateManagementObject);
	}
}
