/*
 * Wraps three document endpoints under /bcms/bcm/documents as asynchronous calls sent through the
 * inherited RestClient. Each operation has an overload without a token that passes
 * CancellationToken.None to the overload that does the work. The full-document fetch returns the
 * response body as raw text. The metadata query and the metadata update pass the body through
 * JsonConvertHelper into the model types.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Garletor.ApiClientSdk.BCMApi.Models;
using Garletor.ApiClientSdk.Core;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.BCMApi
{
	public interface IBcmApi
	{
		Task<string> GetBcmDocumentAsync(Guid documentId);
		Task<string> GetBcmDocumentAsync(Guid documentId, CancellationToken cancellationToken);
		Task<BcmDocumentMetadata> UpdateDocumentWithMetadataAsync(string documentId, UpdateDocumentWithMetadataInput body);
		Task<BcmDocumentMetadata> UpdateDocumentWithMetadataAsync(string documentId, UpdateDocumentWithMetadataInput body, CancellationToken cancellationToken);
		Task<ICollection<BcmDocument>> GetDocumentsMetadataAsync(string[] bcmIds, bool includeContent, bool includeDependencySection);
		Task<ICollection<BcmDocument>> GetDocumentsMetadataAsync(string[] bcmIds, bool includeContent, bool includeDependencySection, CancellationToken cancellationToken);
	}

	public class BcmApi : ClientBase, IBcmApi
	{
		public Task<string> GetBcmDocumentAsync(Guid documentId)
		{
			return GetBcmDocumentAsync(documentId, CancellationToken.None);
		}

		public async Task<string> GetBcmDocumentAsync(Guid documentId, CancellationToken cancellationToken)
		{
			// The Guid is written in its default hyphenated 36-character form.
			var url = $"/bcms/bcm/documents/{documentId}";
			// The response is disposed when the using block ends, so the body has to be read
			// inside it. ConfigureAwait(false) keeps the continuations off the caller's
			// synchronization context.
			using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
			{
				return await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
			}
		}

		public Task<ICollection<BcmDocument>> GetDocumentsMetadataAsync(string[] bcmIds, bool includeContent,
			bool includeDependencySection)
		{
			return GetDocumentsMetadataAsync(bcmIds, includeContent, includeDependencySection, CancellationToken.None);
		}

		public async Task<ICollection<BcmDocument>> GetDocumentsMetadataAsync(string[] bcmIds, bool includeContent,
			bool includeDependencySection, CancellationToken cancellationToken)
		{
			var url = $"/bcms/bcm/documents/metadata";
			// A null bcmIds still produces a bcmIds entry, with an empty string as its value.
			// Otherwise the ids are joined with commas, so {"a","b"} becomes a,b. The two booleans
			// are stored as objects and are formatted by UrlBuilder.
			var queryParameters = new Dictionary<string, object>
			{
				{"bcmIds", bcmIds == null ? string.Empty : string.Join(",", bcmIds) },
				{"includeContent", includeContent},
				{"includeDependencySection", includeDependencySection }
			};
			url = UrlBuilder.BuildWithParameters(url, queryParameters);
			using (var response = await RestClient.SendRequestAsync(
				url,
				HttpMethod.Get, null, cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
			{
				// The body is handed to TryDeserializeObject as text, so the result for malformed
				// JSON depends on that helper.
				return JsonConvertHelper.TryDeserializeObject<ICollection<BcmDocument>>(
					await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false));
			}
		}

		public Task<BcmDocumentMetadata> UpdateDocumentWithMetadataAsync(string documentId, UpdateDocumentWithMetadataInput body)
		{
			return UpdateDocumentWithMetadataAsync(documentId, body, CancellationToken.None);
		}

		public async Task<BcmDocumentMetadata> UpdateDocumentWithMetadataAsync(string documentId, UpdateDocumentWithMetadataInput body, CancellationToken cancellationToken)
		{
			// Here documentId is a string rather than the Guid that GetBcmDocumentAsync takes, and
			// it is inserted into the path as given.
			var url = $"/bcms/bcm/documents/{documentId}/metadata/versions";
			using (var response = await RestClient
				.SendRequestAsync(url, HttpMethod.Put, body, cancellationToken)
				.ConfigureAwait(continueOnCapturedContext: false))
			{
				return JsonConvertHelper.TryDeserializeObject<BcmDocumentMetadata>(
					await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false));
			}
		}
	}
}
