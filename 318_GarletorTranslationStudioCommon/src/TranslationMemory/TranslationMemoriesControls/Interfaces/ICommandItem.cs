/*
 * Command entry with a name, a description, a settable ICommand and a translation provider UI,
 * plus an Execute method.
 */
using System.Windows.Input;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces
{
	public interface ICommandItem
	{
		string Name { get; }
		string Description { get; }
		ICommand Command { get; set; }
        ITranslationProviderWinFormsUI FactoryUI { get; set; }
        void Execute();
	}
}
