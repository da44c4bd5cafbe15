/*
 * Deletes a user with an application-level DELETE to /v1/users/{userid}.
 */
namespace Garletor.LanguagePlatform.BeGlobalCommunity.Api
{
	public class RequestDeleteUser : Request
	{
		private readonly string userid;

		public RequestDeleteUser(string userid)
		{
			this.userid = userid;
		}

		public override AuthorizationTypeEnum AuthorizationType
		{
			get { return AuthorizationTypeEnum.ApplicationLevel; }
		}

		public override string RequestType
		{
			get { return "DELETE"; }
		}

		public override string GetPath()
		{
			// The id is appended as given, without URL escaping, so userid 42 gives /v1/users/42
			// and a null id gives /v1/users/.
			var stringBuilder = new System.Text.StringBuilder("/v1/users");
			stringBuilder.Append('/');
			stringBuilder.Append(userid);
			return stringBuilder.ToString();
		}
	}
}
