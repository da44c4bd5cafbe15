/*
 * Wraps a list of SharingTokensResponse entries, each with a token, resource id and account id.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    public class ListSharingTokensResponse
    {
        public List<SharingTokensResponse> SharingTokensResponse { get; set; }
    }
}
