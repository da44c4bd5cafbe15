/*
 * Describes a pluggable spell-checking extension: its identity, availability and failure message,
 * its manager, clearing the ignore-all list, and building and saving a custom dictionary settings
 * control.
 */
namespace Garletor.SpellChecking.Api
{
	public interface ISpellCheckerExtension
    {
        string ExtensionId { get; }

        string Name { get; }

        bool IsIgnoreAllListEmpty { get; }

        bool IsAvailable { get; }

        string InitialisationFailureMessage { get; }

        ISpellCheckerManager SpellCheckerManager { get; }

        ICustomDictionaryConfigControl GetCustomDictionaryConfigControl(IUIMessageService messageService);

        void PersistCustomDictionaryConfig(ICustomDictionaryConfigControl configControl);

        void ClearIgnoreAllList();

        void Dispose();
    }
}
