/*
 * Result of a sharing activation: its id, token, and the authorized entity's id, type and email.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels
{
	public class SharingActivationResponse
	{
		public string ActivationId { get; set; }
		public string Token {get;set;}
		public string AuthorizationEntityId {get;set;}
		public string AuthorizedEntityType {get;set;}
		public string AuthorizedEntityEmail {get;set;}
	}
}
