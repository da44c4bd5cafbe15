/*
 * Requests /v1/packages under application-level authorization; no RequestType is set here, so the
 * inherited one applies.
 */
namespace Garletor.LanguagePlatform.BeGlobalCommunity.Api
{
	public class RequestPackages : Request
	{
		public RequestPackages()
		{
		}

		public override AuthorizationTypeEnum AuthorizationType
		{
			get { return AuthorizationTypeEnum.ApplicationLevel; }
		}

		public override string GetPath()
		{
			return "/v1/packages";
		}
	}
}
