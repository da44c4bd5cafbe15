/*
 * Pairs a sharing token with a resource id and resource account id.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels
{
	public class SharingTokensResponse
	{
		public string Token { get; set; }
		public string ResourceId { get; set; }
		public string ResourceAccountId { get; set; }
	}
}
