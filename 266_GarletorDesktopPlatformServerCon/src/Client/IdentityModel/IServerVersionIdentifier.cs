/*
 * Declares a single lookup that maps a server base address to a UserManagerVersion value.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel.Internal;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
	internal interface IServerVersionIdentifier
	{
		UserManagerVersion GetServerVersion(string baseAddress);
	}
}
