/*
 * Sends session calls for the remote user: releasing the session and setting the working account.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Client.RemoteUser
{
	/// <inheritdoc cref="ClientBase" />
	/// <inheritdoc cref="IRemoteUserClient" />
	public class RemoteUserClient : ClientBase, IRemoteUserClient
	{
		/// <inheritdoc/>
		public async Task ReleaseSessionAsync(CancellationToken cancellationToken)
		{
			using var response = await RestClient.SendRequestAsync("/sessions/release", HttpMethod.Delete, null, cancellationToken).ConfigureAwait(false);
		}

		/// <inheritdoc/>
		public Task ReleaseSessionAsync()
		{
			// Delegates with CancellationToken.None, so this overload cannot be cancelled.
			return ReleaseSessionAsync(CancellationToken.None);
		}

		/// <inheritdoc/>
		public async Task SetWorkingAccountAsync(string accountId)
		{
			// accountId goes into the path as it is, without escaping, and a null id leaves an
			// empty final segment.
			var requestString = string.Format("/studio/session/oos-account/{0}", accountId);

			using var response = await RestClient.SendRequestAsync(requestString, HttpMethod.Put, null, CancellationToken.None).ConfigureAwait(false);
		}
	}
}
