using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Model;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service.Interface
{
	public interface INotificationsProvider
	{
		/// <summary>
		/// The community's notifications the user has not been shown yet; none while the user is signed out or
		/// the community does not know the user.
		/// </summary>
		Task<List<CommunityNotification>> GetNewNotificationsAsync();
	}
}
