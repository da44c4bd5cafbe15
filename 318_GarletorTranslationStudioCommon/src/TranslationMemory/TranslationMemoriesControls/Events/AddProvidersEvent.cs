/*
 * Read-only message carrying cascade entries together with the language direction and project
 * configuration they belong to. The list is kept by reference, so later changes made by the sender
 * are visible to subscribers.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Events
{
	public class AddProvidersEvent
	{
		public AddProvidersEvent(IList<ProjectCascadeEntryItem> entries, ILanguageDirection languageDirection,
			IProjectConfiguration projectConfiguration)
		{
			Entries = entries;
			LanguageDirection = languageDirection;
			ProjectConfiguration = projectConfiguration;
		}

		public IList<ProjectCascadeEntryItem> Entries { get; }
		public ILanguageDirection LanguageDirection { get; }
		public IProjectConfiguration ProjectConfiguration { get; }
	}
}
