using System;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service.Interface
{
	/// <summary>
	/// Shows the community's new notifications in the program's notifications, at start, when the user signs
	/// in and at the interval of the settings, from the time it is made.
	/// </summary>
	public interface ICommunityNotificationsDisplayer : IDisposable
	{
		Task ShowNewNotificationsAsync();
	}
}
