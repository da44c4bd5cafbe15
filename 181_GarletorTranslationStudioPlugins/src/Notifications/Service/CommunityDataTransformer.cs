/*
 * Turns the notifications JSON into a list ordered by date, with subjects and bodies stripped to
 * plain text. Blank input, or JSON that deserializes to null, gives an empty list, so callers
 * never get null.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Model;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service.Interface;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers.Interface;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service
{
	public class CommunityDataTransformer : ICommunityDataTransformer
	{
		private readonly IJsonConverter _jsonConverter;
		private readonly IHtmlHandler _htmlHandler;

		public CommunityDataTransformer(IJsonConverter jsonConverter, IHtmlHandler htmlHandler)
		{
			_jsonConverter = jsonConverter;
			_htmlHandler = htmlHandler;
		}

		public List<CommunityNotification> ToNotifications(string json)
		{
			var notifications = string.IsNullOrWhiteSpace(json)
				? new List<CommunityNotification>()
				: _jsonConverter.Deserialize<List<CommunityNotification>>(json) ?? new List<CommunityNotification>();
			foreach (var notification in notifications)
			{
				// HTML is stripped in place on the deserialized objects before they are sorted.
				notification.Subject = _htmlHandler.ToPlainText(notification.Subject);
				notification.Body = _htmlHandler.ToPlainText(notification.Body);
			}

			// OrderBy is stable, so the oldest comes first and notifications with equal dates keep
			// their JSON order.
			return notifications.OrderBy(notification => notification.Date).ToList();
		}
	}
}
