using System;
using System.Web;
using Garletor.LanguagePlatform;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.Helpers;

namespace Garletor.TranslationStudio.ProjectServerPlugin.TranslationMemory
{
	/// <summary>
	/// Opens the server-based translation memories that "sdltm.http(s)" URIs name (see
	/// <see cref="ServerBasedTranslationMemory.GetServerBasedTranslationMemoryUri"/>), as the server's project
	/// translation memories and those a project uses are named: the memory at the URI's path on its server, signed in
	/// as the user signed in to that server. The module appends it to the program's translation provider factories.
	/// </summary>
	public class ServerBasedTranslationMemoryFactory : ITranslationProviderFactory
	{
		private readonly IIdentityInfoCache _identityInfoCache;
		private readonly ITranslationProviderServerBuilder _serverBuilder = new TranslationProviderServerBuilder();

		public ServerBasedTranslationMemoryFactory(IIdentityInfoCache identityInfoCache)
		{
			_identityInfoCache = identityInfoCache;
		}

		public bool SupportsTranslationProviderUri(Uri translationProviderUri)
		{
			if (translationProviderUri == null)
			{
				throw new ArgumentNullException(nameof(translationProviderUri));
			}

			return ServerBasedTranslationMemory.IsServerBasedTranslationMemory(translationProviderUri);
		}

		/// <summary>
		/// The memory on the server, with its saved state; a memory the server doesn't have (or doesn't let the user
		/// see) is an error naming it.
		/// </summary>
		public ITranslationProvider CreateTranslationProvider(Uri translationProviderUri, string translationProviderState,
			ITranslationProviderCredentialStore credentialStore)
		{
			if (!SupportsTranslationProviderUri(translationProviderUri))
			{
				throw new ArgumentException(string.Format(StringResources.ErrorUriNotSupported, translationProviderUri), nameof(translationProviderUri));
			}

			Uri serverUri = GetServerUri(translationProviderUri);
			string path = ServerBasedTranslationMemory.GetServerBasedTranslationMemoryPath(translationProviderUri);
			TranslationProviderServer server = _serverBuilder.BuildTranslationProviderServer(_identityInfoCache.GetUserCredentials(serverUri), serverUri);
			ServerBasedTranslationMemory translationMemory = server.GetTranslationMemory(path, TranslationMemoryProperties.None);
			if (translationMemory == null)
			{
				throw new InvalidOperationException("The translation memory " + path + " is not on the server " + serverUri + ".");
			}

			if (!string.IsNullOrEmpty(translationProviderState))
			{
				translationMemory.LoadState(translationProviderState);
			}

			return translationMemory;
		}

		public TranslationProviderInfo GetTranslationProviderInfo(Uri translationProviderUri, string translationProviderState)
		{
			return new TranslationProviderInfo
			{
				Name = HttpUtility.ParseQueryString(translationProviderUri.Query)["tmName"],
				TranslationMethod = TranslationMethod.TranslationMemory
			};
		}

		/// <summary>
		/// The server's address: the URI without its "sdltm." prefix and its query.
		/// </summary>
		private static Uri GetServerUri(Uri translationProviderUri)
		{
			string address = translationProviderUri.AbsoluteUri.Substring("sdltm.".Length);
			return new Uri(new Uri(address).GetLeftPart(UriPartial.Path));
		}
	}
}
