using System;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
	/// <summary>
	/// A notifier that keeps the notifications it has shown under their ids, so that a caller can take
	/// them away when the operation they tell of is over.
	/// </summary>
	public interface INotificationTracker
	{
		void ClearNotifications(Guid notificationId);
	}
}
