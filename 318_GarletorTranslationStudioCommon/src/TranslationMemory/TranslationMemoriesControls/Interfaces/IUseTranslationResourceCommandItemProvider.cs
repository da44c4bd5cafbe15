/*
 * Supplies the observable list of command items for a project configuration, and has a settable
 * language direction.
 */
using System.Collections.ObjectModel;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces
{
	public interface IUseTranslationResourceCommandItemProvider
	{
		ILanguageDirection LanguageDirection { get; set; }

		ObservableCollection<ICommandItem> GetAllCommands(IProjectConfiguration projectConfiguration);
	}
}
