/*
 * Holds the state shared by the pages of the wizard that opens a server-based translation memory:
 * the connection service set up front, and the memory and language direction the user picks.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.OpenTranslationMemoryWizard.ServerBased
{
    public class OpenServerBasedTmWizardData : AbstractWizardData
    {
        public OpenServerBasedTmWizardData() { }

        public IServerConnectionService ServerConnectionService { get; set; }

        public ServerBasedTranslationMemory SelectedTranslationMemory { get; set; }

        /// <summary>
        /// Filled by the selection page from the chosen memory's own language directions.
        /// </summary>
        public ITranslationMemoryLanguageDirection SelectedLanguageDirection { get; set; }
    }
}
