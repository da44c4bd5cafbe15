using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Application.Connectivity
{
	/// <summary>
	/// User setting for the interval between connection checks.
	/// </summary>
	public class ConnectionCheckSettings: SettingsGroup
	{

		private const string CheckIntervalSetting = "ConnectionCheckInterval";

		/// <summary>
		/// Number of seconds to wait between connection checks
		/// </summary>
		public int ConnectionCheckInterval
		{
			// Falls back to 30 seconds when the setting has never been stored.
			get => GetSetting(CheckIntervalSetting, 30);
			set => GetSetting<int>(CheckIntervalSetting).Value = value;
		}
	}
}
