/*
 * Asks the service to resend a user's confirmation email: an application-level PUT whose
 * URL-encoded body carries user_id.
 */
using System.IO;
using System.Text;
using System.Net;
using System.Web;

namespace Garletor.LanguagePlatform.BeGlobalCommunity.Api
{
	public class RequestResendEmail : Request
    {
		private readonly StringBuilder postData;

		public RequestResendEmail(string userid)
        {
			postData = new StringBuilder();

			AddPostData("user_id", userid);
		}

		public override string RequestType
		{
			get { return "PUT"; }
		}

		public override AuthorizationTypeEnum AuthorizationType
		{
			get { return AuthorizationTypeEnum.ApplicationLevel; }
		}

		protected override void ExtendRequest(HttpWebRequest request)
		{
			request.ContentType = "application/x-www-form-urlencoded";

			// ContentLength is the character count, which matches the bytes written because
			// UrlEncode output is ASCII and StreamWriter writes UTF-8 without a byte order mark.
			request.ContentLength = postData.Length;

			// Disposing the writer flushes it and closes the request stream.
			using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
			{
				writer.Write(postData.ToString());
			}
		}

        public void AddPostData(string name, string value)
        {
			postData.AppendFormat("{0}={1}&", HttpUtility.UrlEncode(name), HttpUtility.UrlEncode(value));
		}

		public override string GetPath()
		{
			return "/v1/users/confirmations/sendemail";
		}
	}
}
