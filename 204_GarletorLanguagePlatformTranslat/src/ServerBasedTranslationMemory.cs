using System;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation memory on a translation memory server, named by a URI of a scheme that begins with "sdltm.http"
	/// followed by the server's address. What the signed-in user may do in it is the server's to say.
	/// </summary>
	public abstract class ServerBasedTranslationMemory
	{
		private const string ServerBasedTranslationMemorySchemePrefix = "sdltm.http";

		public static bool IsServerBasedTranslationMemory(Uri uri)
		{
			return uri != null && uri.Scheme.StartsWith(ServerBasedTranslationMemorySchemePrefix, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// True when the server grants the signed-in user the permission, such as "tm.view" or "tm.writetu".
		/// </summary>
		public abstract bool HasPermission(string permission);
	}
}
