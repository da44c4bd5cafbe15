using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.Helpers
{
	/// <summary>
	/// Builds the translation provider server of a server address over the translation memory client the server
	/// connection makes for it, signed in with the given credentials (or, without them, those kept for the server).
	/// </summary>
	public class TranslationProviderServerBuilder : ITranslationProviderServerBuilder
	{
		public TranslationProviderServer BuildTranslationProviderServer(UserCredentials userCredentials, Uri server)
		{
			if (server == null)
			{
				throw new ArgumentNullException(nameof(server));
			}

			return new TranslationProviderServer(server, TranslationMemoryAdminstrationClientFactory.Create(server.AbsoluteUri, userCredentials));
		}
	}
}
