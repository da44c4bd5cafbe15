/*
 * Read-only message pairing a language direction with a project configuration for the event
 * aggregator to deliver. Unlike the add message, it carries no entry list.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Events
{
	public class RemoveProvidersEvent
	{
		public RemoveProvidersEvent(ILanguageDirection languageDirection, IProjectConfiguration projectConfiguration)
		{
			LanguageDirection = languageDirection;
			ProjectConfiguration = projectConfiguration;
		}
		
		public ILanguageDirection LanguageDirection { get; }
		public IProjectConfiguration ProjectConfiguration { get; }

	}
}
