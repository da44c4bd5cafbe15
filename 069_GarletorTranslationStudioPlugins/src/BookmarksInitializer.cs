/*
 * Runs at application startup and makes sure the shared bookmarks view model is initialized.
 */
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;

namespace Garletor.TranslationStudio.Plugins.Bookmarks
{
    [ApplicationInitializer]
	class BookmarksInitializer : IApplicationInitializer
    {
		public void Execute()
		{
			BookmarksViewModel.Instance.EnsureInitialized();
		}
	}
}
