/*
 * Creates a TranslationProviderServer for a server URI from user credentials supplied by the
 * server-connection client.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.Helpers
{
	public interface ITranslationProviderServerBuilder
	{
		TranslationProviderServer BuildTranslationProviderServer(Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel.UserCredentials userCredentials, System.Uri server);
	}
}
