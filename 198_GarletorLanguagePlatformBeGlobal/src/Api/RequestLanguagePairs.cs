/*
 * Lists the service's language pairs with an application-level GET to /v1/language-pairs; it needs
 * no parameters and no body.
 */
namespace Garletor.LanguagePlatform.BeGlobalCommunity.Api
{
	public class RequestLanguagePairs : Request
	{
		public RequestLanguagePairs() : base()
		{
		}

		public override AuthorizationTypeEnum AuthorizationType
		{
			get { return AuthorizationTypeEnum.ApplicationLevel; }
		}

		public override string RequestType
		{
			get { return "GET"; }
		}

		public override string GetPath()
		{
			return "/v1/language-pairs";
		}
	}
}
