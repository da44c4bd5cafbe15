using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using Garletor.LanguagePlatform.BeGlobalCommunity.Data;

namespace Garletor.LanguagePlatform.BeGlobalCommunity.Api
{
	/// <summary>
	/// A request to the community API: its method, path and the credentials it carries, sent to the
	/// service address of the settings. The application's credentials are its id and key, the
	/// user's their id and API key, both sent as basic authentication.
	/// </summary>
	public abstract class Request
	{
		private static readonly XmlSerializer ResponseSerializer = new XmlSerializer(typeof(response));

		public virtual string RequestType
		{
			get { return "GET"; }
		}

		public abstract AuthorizationTypeEnum AuthorizationType { get; }

		public abstract string GetPath();

		/// <summary>
		/// Adds what the request sends besides its path (a form, a file).
		/// </summary>
		protected virtual void ExtendRequest(HttpWebRequest request)
		{
		}

		/// <summary>
		/// Sends the request and reads the service's XML response.
		/// </summary>
		public response Execute(Settings settings)
		{
			byte[] body = ExecuteRaw(settings);
			using (MemoryStream ms = new MemoryStream(body))
				return (response)ResponseSerializer.Deserialize(ms);
		}

		/// <summary>
		/// Sends the request and returns the response body as it came. A service error (an HTTP
		/// error status) throws a <see cref="BeGlobalException"/> with the error document the
		/// service sent; a service that cannot be reached throws a
		/// <see cref="BeGlobalUnavailableException"/>.
		/// </summary>
		public byte[] ExecuteRaw(Settings settings)
		{
			if (settings == null)
				throw new ArgumentNullException(nameof(settings));
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(settings.ServiceUri, GetPath()));
			request.Method = RequestType;
			request.Accept = "application/xml";
			request.Timeout = settings.Timeout;
			string credentials = null;
			switch (AuthorizationType)
			{
				case AuthorizationTypeEnum.ApplicationLevel:
					credentials = Constants.AppId + ":" + Constants.AppApiKey;
					break;
				case AuthorizationTypeEnum.UserLevel:
					credentials = settings.UserId + ":" + settings.ApiKey;
					break;
			}
			if (credentials != null)
				request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials));
			try
			{
				ExtendRequest(request);
				using (HttpWebResponse webResponse = (HttpWebResponse)request.GetResponse())
					return ReadAll(webResponse);
			}
			catch (WebException ex) when (ex.Response is HttpWebResponse errorResponse)
			{
				byte[] errorBody = ReadAll(errorResponse);
				XDocument details = null;
				try
				{
					details = errorBody.Length > 0 ? XDocument.Parse(Encoding.UTF8.GetString(errorBody)) : null;
				}
				catch (System.Xml.XmlException)
				{
				}
				throw new BeGlobalException(details, string.Format(StringResources.BeGlobal_ServerError, (int)errorResponse.StatusCode + " " + errorResponse.StatusDescription), ex);
			}
			catch (WebException ex)
			{
				throw new BeGlobalUnavailableException(ex.Message, ex);
			}
		}

		private static byte[] ReadAll(WebResponse response)
		{
			using (Stream s = response.GetResponseStream())
			using (MemoryStream ms = new MemoryStream())
			{
				s.CopyTo(ms);
				return ms.ToArray();
			}
		}
	}
}
