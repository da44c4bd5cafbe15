/*
 * Wraps a list of sharing-token entries, each pairing a token with its resource.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels
{
	public class ListSharingTokensResponse
	{
		public List<SharingTokensResponse> SharingTokensResponse { get; set; }
	}
}
