/*
 * Declares a factory that builds an internal user manager client for a base address, with optional
 * credentials, and reports a server's UserManagerVersion; both operations take an
 * IServerVersionIdentifier from the caller.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel.Internal
{
	internal interface IInternalUserManagerClientFactory
	{
		IInternalUserManagerClient Create(
			string baseAddress,
			IServerVersionIdentifier serverVersionIdentifier,
			UserCredentials credentials = null);

		UserManagerVersion GetUserManagerVersion(string baseAddress, UserCredentials credentials, IServerVersionIdentifier serverVersionIdentifier);
	}
}
