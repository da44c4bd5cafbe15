/*
 * Builds the WinForms termbase viewer UI for one terminology provider, asynchronously. It uses the
 * project termbase configuration, the termbase provider, and the source and target languages, and
 * the token allows the setup to be cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.TermbaseApi;
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
	public interface ITerminologyProviderViewerInitializer
	{
		Task<ITerminologyProviderViewerWinFormsUI> InitializeTermbaseViewerAsync(
			ITerminologyProvider terminologyProvider,
			IProjectTermbaseConfiguration termbaseConfiguration,
			ITermbaseProvider termbaseProvider,
			Language sourceLanguage,
			Language targetLanguage,
			CancellationToken cancellationToken);
	}
}
