/*
 * Describes the settings service. Each settings kind has a setter, a getter and a changed event
 * whose handler receives the settings object, except hit-list settings, which use a property
 * instead of a getter and setter pair.
 */
using Garletor.MultiTerm.Client.UI.HitList;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	public delegate void StartupSettingsChangedHandler(IStartupSettings settings);

	/// <summary>
	/// Connection settings are passed as the concrete ConnectionSettings type, while every other
	/// settings kind here is passed through an interface.
	/// </summary>
	public delegate void ConnectionSettingsChangedHandler(ConnectionSettings settings);

	public delegate void SearchSettingsChangedHandler(ISearchSettings settings);

	public delegate void HistorySettingsChangedHandler(IHistorySettings settings);

	public delegate void UserInterfaceSettingsChangedHandler(IUserInterfaceSettings settings);

	public delegate void HitListSettingsChangedHandler(IHitListSettings settings);

	public interface ISettingsService : IService
	{
		event StartupSettingsChangedHandler StartUpSettingsChanged;

		event ConnectionSettingsChangedHandler ConnectionSettingsChanged;

		event SearchSettingsChangedHandler SearchSettingsChanged;

		event HistorySettingsChangedHandler HistorySettingsChanged;

		event UserInterfaceSettingsChangedHandler UserInterfaceSettingsChanged;

		event HitListSettingsChangedHandler HitListSettingsChanged;

		void RegisterEvents();

		void SetStartupSettings(IStartupSettings settings);

		void SetConnectionSettings(ConnectionSettings settings);

		void SetSearchSettings(ISearchSettings settings);

		void SetHistorySettings(IHistorySettings settings);

		void SetUserInterfaceSettings(IUserInterfaceSettings iUserInterfaceSettings);

		/// <summary>
		/// ChangeHitlistViewSettings takes no arguments, so any new values must reach the service
		/// by other means.
		/// </summary>
		void ChangeHitlistViewSettings();

		IStartupSettings GetStartupSettings();

		ISearchSettings GetSearchSettings();

		IHistorySettings GetHistorySettings();

		IUserInterfaceSettings GetUserInterfaceSettings();

		ConnectionSettings GetConnectionSettings();

		IHitListSettings HitListSettings { get; set; }
	}
}
