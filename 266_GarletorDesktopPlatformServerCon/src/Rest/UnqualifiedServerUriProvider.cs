using System;
using System.Globalization;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Rest
{
	/// <summary>
	/// Represents a provider for getting an unqualified server uri given a qualified one.
	/// </summary>
	public class UnqualifiedServerUriProvider : IUnqualifiedServerUriProvider
	{
		/// <summary>
		/// Represents the protocol prefix used for project server URIs.
		/// </summary>
		private const string ProjectServerUriSchemaPrefix = "ps.";

		/// <summary>
		/// Returns a unqualified version of the given server URI.
		/// </summary>
		/// <param name="serverUri">The server URI to unqualify.</param>
		/// <returns>The unqualified server URI.</returns>
		public Uri GetUnqualifiedServerUri(Uri serverUri)
		{
			// Null is rejected before the support check, which would also throw for null.
			if (serverUri == null)
			{
				throw new ArgumentNullException("serverUri");
			}

			if (!this.SupportsServerUri(serverUri))
			{
				throw new InvalidOperationException(
					String.Format(
						CultureInfo.InvariantCulture,
						StringResources.ErrorUriNotSupported,
						serverUri.AbsoluteUri));
			}

			// Removes only the prefix length from the front of the absolute URI, relying on the
			// support check having confirmed the scheme starts with it; e.g. a "ps.https" scheme
			// URI becomes the same URI with an "https" scheme.
			return new Uri(serverUri.AbsoluteUri.Substring(UnqualifiedServerUriProvider.ProjectServerUriSchemaPrefix.Length));
		}

		/// <summary>
		/// Gets a boolean value that indicates whether the given server URI is supported by this provider.
		/// </summary>
		/// <param name="serverUri">The server URI to check for support.</param>
		/// <returns>True if the server URI is supported, otherwise false.</returns>
		public bool SupportsServerUri(Uri serverUri)
		{
			if (serverUri == null)
			{
				throw new ArgumentNullException("serverUri");
			}

			// Matching ignores case, so "PS.http" is accepted as well; an address whose scheme
			// lacks the prefix is not supported and makes the unqualify call throw.
			return serverUri.Scheme.StartsWith(
				UnqualifiedServerUriProvider.ProjectServerUriSchemaPrefix,
				StringComparison.InvariantCultureIgnoreCase);
		}
	}
}
