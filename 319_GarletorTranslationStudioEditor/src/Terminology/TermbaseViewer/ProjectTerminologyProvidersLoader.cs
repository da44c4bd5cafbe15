using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ProjectApi.TermbaseApi;
using Garletor.TranslationResourcesApi.TB;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
	/// <summary>
	/// Opens the enabled termbases of a project's termbase configuration, in its order (each as
	/// <see cref="ProjectTermbaseSearch.Open"/> does); a termbase that doesn't open is left out (and logged).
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
					var provider = ProjectTermbaseSearch.Open(termbase, _logger);
					if (provider != null)
					{
						providers.Add(provider);
					}
				}
				return (IEnumerable<ITerminologyProvider>)providers;
			}, cancellationToken);
		}
	}
}
