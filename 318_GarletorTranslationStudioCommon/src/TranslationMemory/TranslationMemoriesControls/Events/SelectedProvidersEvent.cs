/*
 * Read-only message carrying the current provider-model selections with their project
 * configuration. The list is stored by reference, so it reflects any later changes the sender
 * makes.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Events
{
	public class SelectedProvidersEvent
	{
		public SelectedProvidersEvent(
			IList<ProviderModel> currentSelections,
			IProjectConfiguration projectConfiguration)
		{
			CurrentSelections = currentSelections;
			ProjectConfiguration = projectConfiguration;
		}

		public IList<ProviderModel> CurrentSelections { get; }

		public IProjectConfiguration ProjectConfiguration { get; }
	}
}
