using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Rest
{
	/// <summary>
	/// Provides a method to allow the server uri with or without an end point to be used to provide a service based server uri
	/// </summary>
	public interface IUnqualifiedServerUriProvider
	{
		/// <summary>
		/// The server uri with possible end point that does not contain service based end point detail.
		/// </summary>
		/// <param name="serverUri"></param>
		/// <returns></returns>
		Uri GetUnqualifiedServerUri(Uri serverUri);

		/// <summary>
		/// To determine whether the true service end point associated with the service name can be resolved with the server uri
		/// </summary>
		/// <param name="serverUri"></param>
		/// <returns></returns>
		bool SupportsServerUri(Uri serverUri);
	}
}
