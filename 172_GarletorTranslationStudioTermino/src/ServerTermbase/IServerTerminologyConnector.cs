/*
 * Two server-side contracts. A factory builds a client controller from a server Uri and user
 * credentials, and a connector returns connection info for the same inputs.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using System;

namespace Garletor.TranslationStudio.Terminology.ServerTermbase
{
	public interface IServerTerminologyClientControllerFactory
	{
		IServerTerminologyClientController GetServerTerminologyClientController(Uri uri, UserCredentials userCredentials);
	}
	public interface IServerTerminologyConnector
	{
		ServerTerminologyConnectionInfo ConnectToServer(Uri uri, UserCredentials credential);
	}
}
