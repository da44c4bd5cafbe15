using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Model;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Settings.Interface
{
	public interface ICommunitySettingsService
	{
		/// <summary>
		/// The user's settings, read once from the settings file (the defaults when there is none).
		/// </summary>
		CommunitySettings Settings { get; }

		void Save();

		/// <summary>
		/// Asks the user whether community notifications are shown, and keeps the answer.
		/// </summary>
		void ShowUi();
	}
}
