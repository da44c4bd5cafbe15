/*
 * Read-only message that carries only the project configuration, leaving subscribers to read any
 * changed settings state from it.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Events
{
	public class SettingsOverriddenChangedEvent
	{
		public SettingsOverriddenChangedEvent(IProjectConfiguration projectConfiguration)
		{
			ProjectConfiguration = projectConfiguration;
		}

		public IProjectConfiguration ProjectConfiguration { get; }
	}
}
