using System.Collections.Generic;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Model;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service.Interface
{
	public interface ICommunityDataTransformer
	{
		/// <summary>
		/// The notifications of the community's answer, oldest first, their bodies as plain text.
		/// </summary>
		List<CommunityNotification> ToNotifications(string json);
	}
}
