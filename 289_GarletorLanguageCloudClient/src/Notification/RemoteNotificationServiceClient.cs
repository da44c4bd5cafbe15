/*
 * Posts a UserProfile to the notification service's default route and returns the parsed
 * GenericResponse. It uses the same fill, send, error-check, blocking read and lenient deserialize
 * sequence as the other remote clients, with the ApiContext kept by the base class.
 */
using System.Net.Http;
using Newtonsoft.Json;

using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Profile;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Client.Notification
{
	public class RemoteNotificationServiceClient : AbstractApiClient
	{
		public RemoteNotificationServiceClient()
		{
		}

		public RemoteNotificationServiceClient(ApiContext context)
		{
			base.Context = context;
		}

		public virtual GenericResponse SetDefaultNotifications(UserProfile userProfile)
		{
			string str = "gw-notification-web/default";
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Post, userProfile, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<GenericResponse>(responseContent, jsonSerializerSetting);
		}
	}
}
