/*
 * Loads the terminology providers for a project's termbase configuration asynchronously and
 * returns them as a sequence. The cancellation token lets a caller abandon the load.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ProjectApi.TermbaseApi;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
	public interface IProjectTerminologyProvidersLoader
	{
		Task<IEnumerable<ITerminologyProvider>> GetTerminologyProvidersAsync(
			IProjectTermbaseConfiguration projectTermbaseConfiguration,
			CancellationToken cancellationToken);
	}
}
