/*
 * Registers a new user by POSTing URL-encoded form fields to /v1/users under application-level
 * authorization; the constructors fill the body and ExtendRequest writes it.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Web;

namespace Garletor.LanguagePlatform.BeGlobalCommunity.Api
{
	public class RequestCreateUser : Request
    {
        /// <summary>
        /// Holds name=value&amp; pairs with each part URL-encoded, so x y&amp;z becomes x+y%26z;
        /// the trailing &amp; is left in place.
        /// </summary>
        private readonly StringBuilder postData;

        public RequestCreateUser(string appUserHash, string first_name, string last_name, string email, int? timezone_id, int? timezone_offset, int? package_id)
        {
            postData = new StringBuilder();
                        
            AddPostData("first_name", first_name);
            AddPostData("last_name", last_name);
            // Only email is trimmed, and a null email throws here.
            AddPostData("email", email.Trim());

            AddPostData("app_user_hash", appUserHash);


            if (timezone_id != null)
            {
                AddPostData("timezone_id", timezone_id.Value.ToString());
            }
            // The offset is sent only when no timezone id is: with id 5 and offset 60, just
            // timezone_id=5 is added.
            if (timezone_offset != null && timezone_id == null)
            {
                AddPostData("timezone_offset", timezone_offset.Value.ToString());
            }
            if (package_id != null)
            {
                AddPostData("package_id", package_id.Value.ToString());
            }
        }

        /// <summary>
        /// Shortcut that leaves the timezone and package fields out of the body.
        /// </summary>
        public RequestCreateUser(string appUserHash, string first_name, string last_name, string email) : this(appUserHash, first_name, last_name, email, null, null, null)
        {
        }

        public override AuthorizationTypeEnum AuthorizationType
        {
            get { return AuthorizationTypeEnum.ApplicationLevel; }
        }

        public override string RequestType
        {
            get { return "POST"; }
        }

        public override string GetPath()
        {
            return "/v1/users";
        }

        protected override void ExtendRequest(HttpWebRequest request)
        {
            request.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
            // ContentLength counts the encoded bytes that are then written.
            byte[] data = Encoding.UTF8.GetBytes(postData.ToString());
            request.ContentLength = data.Length;
            Stream newStream = request.GetRequestStream();
            newStream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Can still be called after construction to add fields, as long as it happens before
        /// ExtendRequest reads the builder.
        /// </summary>
        public void AddPostData(string name, string value)
        {
            postData.AppendFormat("{0}={1}&", HttpUtility.UrlEncode(name), HttpUtility.UrlEncode(value));
        }
    }
}
