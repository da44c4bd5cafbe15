/*
 * Creates the V2 project server API client for one base address. Its requests pass through an
 * authorization handler that wraps a login handler built from the supplied credentials. When that
 * login handler reports updated credentials, they are written back to the identity cache. The
 * client factory is set to handle response errors. GetFileVersions exposes the async V2 call
 * synchronously.
 */
using System;
using GARLETOR.ApiClientSDK.GS;
using GARLETOR.ApiClientSDK.GS.Interfaces;
using GARLETOR.ApiClientSDK.GS.Models;
using GARLETOR.ApiClientSDK.GS.Models.CustomAttributes;
using GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates;
using GARLETOR.ApiClientSDK.GS.Rest;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Extensions;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Rest;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.ProjectServer
{
	internal partial class ProjectServerRestClientUnversioned : IProjectServerRestClient
	{
		private readonly IProjectServerV2Client _clientV2;

		public ProjectServerRestClientUnversioned(string baseAddress, UserCredentials credentials,
			IGroupShareClientProvider connectionProvider,
			IAuthenticationHandlerFactory loginHandlerFactory, IIdentityInfoCache identityInfoCache)
		{
			var loginHandler = loginHandlerFactory.CreateHandler(credentials, baseAddress);
			loginHandler.CredentialsUpdated += (sender, e) =>
			{
				// The cache's current persistence setting for this server is reused, so refreshed
				// credentials stay remembered only if they already were. If e.Uri is not a valid
				// absolute URI, the Uri constructor throws inside this event handler.
				bool persistCredentials = identityInfoCache.AreUserCredentialsPersisted(new Uri(e.Uri));
				identityInfoCache.SetCredentials(e.Uri, e.Credentials, persistCredentials);
			};
			var authenticationHandler = new GSDefaultAuthorizationHandler(loginHandler);
			var factory = connectionProvider.GetFactory<IProjectServerV2Client, ProjectServerV2Client>(baseAddress, HandleErrorsForResponseOption);
			_clientV2 = factory
				.AddStudioUserAgentHeader<IProjectServerV2Client, ProjectServerV2Client>()
				.AddHandler(authenticationHandler)
				.Build();
		}

		private void HandleErrorsForResponseOption(GsApiClientFactoryOptions options)
		{
			options.HandleErrorsForResponse = true;
		}

		public FileVersion[] GetFileVersions(string languageFileId)
		{
			// This blocks the calling thread until the request finishes. GetResult rethrows the
			// original exception rather than wrapping it in an AggregateException.
			return _clientV2.GetFileVersionsAsync(languageFileId).GetAwaiter().GetResult();
		}
	}
}
