/*
 * Reads one user's details with a user-level GET to /v1/users/{userid}, so id 42 gives
 * /v1/users/42.
 */
namespace Garletor.LanguagePlatform.BeGlobalCommunity.Api
{
	public class RequestUserDetails : Request
    {
		private readonly string userid;

		public RequestUserDetails(string userid)
        {
			this.userid = userid;
		}
		
		public override string RequestType
		{
			get { return "GET"; }
		}

		public override AuthorizationTypeEnum AuthorizationType
		{
			get { return AuthorizationTypeEnum.UserLevel; }
		}
		
		public override string GetPath()
		{
			return string.Format("/v1/users/{0}", userid);
		}
	}
}
