using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation memory server at a URI, reached through the server connection's translation memory
	/// client.
	/// </summary>
	public class TranslationProviderServer
	{
		public TranslationProviderServer(Uri uri, IServerBasedTranslationMemoryClient service)
		{
			Uri = uri ?? throw new ArgumentNullException(nameof(uri));
			Service = service ?? throw new ArgumentNullException(nameof(service));
		}

		public Uri Uri { get; }

		/// <summary>The client that every call to the server goes through.</summary>
		public IServerBasedTranslationMemoryClient Service { get; }
	}
}
