/*
 * Startup options stored as a settings group, with one boolean flag read and written through the
 * base class's setting lookup.
 */
namespace Garletor.Desktop.Platform
{
	public class StartupSettings : Garletor.Core.Settings.SettingsGroup
	{
		/// <summary>
		/// Key that the getter and setter share for this flag.
		/// </summary>
		private const string ShowProductActivationForStarter_Setting = "ShowProductActivationForStarter";

		public bool ShowProductActivationForStarter
		{
			get { return (bool)GetSetting<bool>(ShowProductActivationForStarter_Setting, true); }
			set { GetSetting<bool>(ShowProductActivationForStarter_Setting).Value = value; }
		}
	}
}
