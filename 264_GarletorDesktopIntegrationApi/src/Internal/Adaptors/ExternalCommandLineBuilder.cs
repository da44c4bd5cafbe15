/*
 * Discovers plugin-registered command-line processors and wraps each for the platform. An
 * ObjectRegistry over the studio plugin registry creates IExternalCommandLineProcessor instances
 * for ExternalCommandLineProcessorAttribute registrations, and every non-null instance becomes one
 * wrapper in the returned list.
 */
using Garletor.Desktop.IntegrationApi.Extensions.CommandLine;
using Garletor.Platform.Interfaces.CommandLine;
using System.Collections.Generic;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
	internal class ExternalCommandLineBuilder:IExternalCommandLineBuilder
	{		
		public IEnumerable<ICommandLineProcessor> GetCommandLineProcessors()
		{
			var registry = new ObjectRegistry<ExternalCommandLineProcessorAttribute, IExternalCommandLineProcessor>(StudioPluginManager.PluginRegistry);
			var externalCommandLineProcessors = registry.CreateObjects();
			var commandLineProcessors = new List<ICommandLineProcessor>();

			foreach (var external in externalCommandLineProcessors)
			{
				// The window-aware test must come first, because a window-aware processor is
				// non-null and would otherwise get the plain wrapper; null entries fail both tests
				// and are skipped.
				if (external is IExternalWindowAwareCommandLineProcessor)
					commandLineProcessors.Add(new WindowAwareCommnadLineProcessorWrapper(external));
				else if (external != null)
					commandLineProcessors.Add(new CommnadLineProcessorWrapper(external));
			}

			return commandLineProcessors;
		}
	}
}
