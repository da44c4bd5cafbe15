/*
 * Pairs a sharing token string with the resource id and resource account id it belongs to.
 */
namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    public class SharingTokensResponse
    {
        public string Token { get; set; }

        public string ResourceId { get; set; }

        public string ResourceAccountId { get; set; }
    }
}
