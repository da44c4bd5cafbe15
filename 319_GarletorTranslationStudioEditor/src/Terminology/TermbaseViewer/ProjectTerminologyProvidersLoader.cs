using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Garletor.MultiTerm.Core.Settings;
using Garletor.ProjectApi.TermbaseApi;
using Garletor.TranslationResourcesApi.TB;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
	/// <summary>
	/// Opens the enabled termbases of a project's termbase configuration, in its order, through the terminology
	/// provider manager (each from its termbase settings); a termbase that doesn't open is left out (and logged).
	/// </summary>
	public class ProjectTerminologyProvidersLoader : IProjectTerminologyProvidersLoader
	{
		private readonly ILogger<ProjectTerminologyProvidersLoader> _logger;

		public ProjectTerminologyProvidersLoader(ILogger<ProjectTerminologyProvidersLoader> logger)
		{
			_logger = logger;
		}

		public Task<IEnumerable<ITerminologyProvider>> GetTerminologyProvidersAsync(IProjectTermbaseConfiguration projectTermbaseConfiguration, CancellationToken cancellationToken)
		{
			return Task.Run(() =>
			{
				var providers = new List<ITerminologyProvider>();
				foreach (var termbase in projectTermbaseConfiguration?.Termbases.Where(t => t.Enabled) ?? Enumerable.Empty<IProjectTermbase>())
				{
					cancellationToken.ThrowIfCancellationRequested();
					try
					{
						var provider = TerminologyProviderManager.Instance.GetTerminologyProvider(TermbaseSettings.FromXml(termbase.SettingsXml).GetProviderUri());
						if (!provider.IsInitialized)
						{
							provider.Initialize();
						}
						providers.Add(provider);
					}
					catch (System.Exception exception)
					{
						_logger?.LogWarning(exception, "The termbase {0} could not be opened.", termbase.Name);
					}
				}
				return (IEnumerable<ITerminologyProvider>)providers;
			}, cancellationToken);
		}
	}
}
