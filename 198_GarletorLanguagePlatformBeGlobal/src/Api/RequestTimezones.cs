/*
 * Fetches the timezone list from /v1/system/timezones under application-level authorization, with
 * the inherited request type.
 */
namespace Garletor.LanguagePlatform.BeGlobalCommunity.Api
{
	public class RequestTimezones : Request
	{
		public RequestTimezones() : base()
		{
		}

		public override AuthorizationTypeEnum AuthorizationType
		{
			get { return AuthorizationTypeEnum.ApplicationLevel; }
		}

		public override string GetPath()
		{
			return "/v1/system/timezones";
		}
	}
}
