/*
 * Builds terminology clients for a server, either through the older cookie-based connection or
 * over REST. Before it builds a REST client it reads the server's service health and rejects any
 * server whose product version is below a fixed minimum. It then creates an authentication handler
 * for the user's credentials. Whenever that handler reports new credentials, they are written back
 * to the identity cache.
 */
using System;
using GARLETOR.ApiClientSDK.GS;
using GARLETOR.ApiClientSDK.GS.Rest;
using Garletor.Platform.Interfaces.Threading;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.ServerTerminologyClient
{
	public class ServerTerminologyClientFactory : IServerTerminologyClientFactory
	{
		/// <summary>
		/// Compared as a System.Version, component by component.
		/// </summary>
		private const string MinimumSupportedGroupShareRestVersion = "15.2.14.0";
		private readonly IJoinableTaskFactory _joinableTaskFactory;
		private readonly Garletor.Desktop.Platform.ServerConnectionPlugin.Rest.IAuthenticationHandlerFactory _loginHandlerFactory;
		private readonly Client.IdentityModel.IIdentityInfoCache _identityInfoCache;
		private readonly IClientCreator _clientCreator;

		public ServerTerminologyClientFactory(IJoinableTaskFactory joinableTaskFactory, Garletor.Desktop.Platform.ServerConnectionPlugin.Rest.IAuthenticationHandlerFactory loginHandlerFactory, Client.IdentityModel.IIdentityInfoCache identityInfoCache, IClientCreator clientCreator)
		{
			_joinableTaskFactory = joinableTaskFactory;
			_loginHandlerFactory = loginHandlerFactory;
			_identityInfoCache = identityInfoCache;
			_clientCreator = clientCreator;
		}


		/// <summary>
		/// Only wraps the given connection and cookies; nothing is checked here.
		/// </summary>
		public IWcfServerTerminologyClient GetWcfServerTerminologyClient(ITerminologyConnectionProvider terminologyConnectionProvider, string userCookie, string termbaseCookie, int connectedUserId)
		{
			return new WcfServerTerminologyClient(terminologyConnectionProvider, userCookie, termbaseCookie, connectedUserId);
		}

		public IRestServerTerminologyClient GetRestServerTerminologyClient(Uri uri, Client.IdentityModel.UserCredentials userCredentials)
		{
			// Throws NotSupportedException before any handler is created if the server is too old
			// or its health cannot be read.
			var health = GetServerServiceHealth(uri.ToString());
			CheckRestVersionSupported(health);

			var address = uri.ToString();
			
			var authHandler = _loginHandlerFactory.CreateHandler(userCredentials, address);
			// Refreshed credentials go back into the cache. The persisted flag already stored for
			// that URI is kept.
			authHandler.CredentialsUpdated += (sender, e) =>
			{
				var persist = _identityInfoCache.AreUserCredentialsPersisted(new Uri(e.Uri));
				_identityInfoCache.SetCredentials(e.Uri, e.Credentials, persist);
			};

			var authEventHandler = new GSDefaultAuthorizationHandler(authHandler);

			return new RestServerTerminologyClient(address, _clientCreator, authEventHandler, _joinableTaskFactory);
		}

		private GARLETOR.ApiClientSDK.GS.Models.ServiceHealth GetServerServiceHealth(string baseAddress)
		{
			var resourceManagementClient = _clientCreator.GetOpenClient<GARLETOR.ApiClientSDK.GS.Interfaces.IResourceManagementV2Client, GARLETOR.ApiClientSDK.GS.ResourceManagementV2Client>(baseAddress);

			// Stays null when the health resource is not found, and the version check then rejects
			// the server.
			GARLETOR.ApiClientSDK.GS.Models.ServiceHealth serviceHealth = null;
			try
			{
				serviceHealth = _joinableTaskFactory.Run(() =>
				{
					return resourceManagementClient.GetServiceHealthAsync();
				});
			}
			catch (GARLETOR.ApiClientSDK.GS.Exceptions.ResourceNotFoundException)
			{
			}

			return serviceHealth;
		}

		private void CheckRestVersionSupported(GARLETOR.ApiClientSDK.GS.Models.ServiceHealth health)
		{
			try
			{
				// A null health, a missing version or an unparsable string all throw here. The
				// catch swallows the error, so they all reach the NotSupportedException below.
				Version installedVersion = new Version(health.VersionInfo.ProductVersion);
				Version minVersion = new Version(MinimumSupportedGroupShareRestVersion);
				if (installedVersion >= minVersion)
				{
					return;
				}
			}
			catch
			{
			}

			throw new NotSupportedException("GroupShare server does not meet the minimum REST API version required.");
		}
	}

	/// <summary>
	/// Plain record of a termbase's id, name and description, filled in by the REST client's
	/// GetTermbases.
	/// </summary>
	public class TermbaseModel
	{
		public string Id
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public string Description
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Permission name strings. The REST client resolves its permission names through an alias to
	/// the SDK type, not to this class.
	/// </summary>
	public class TermbasePermissions
	{
		public const string ViewTermbase = "TB.view";
		public const string AddTermbase = "TB.add";
		public const string EditTermbase = "TB.edit";
		public const string DeleteTermbase = "TB.delete";
		public const string ConceptLevelRead = "TB.conceptlevelread";
		public const string ConceptLevelWrite = "TB.conceptlevelwrite";
		public const string CopyEntry = "TB.copyentry";
		public const string MergeEntry = "TB.mergeentry";
		public const string DeleteEntry = "TB.deleteentry";
		public const string ImportEntries = "TB.import";
		public const string ExportEntries = "TB.export";
		public const string EditWithoutInputModel = "TB.editwithoutinputmodel";
		public const string ChangeEntryClass = "TB.changeentryclass";
		public const string BatchOperations = "TB.batchoperations";
	}
}
