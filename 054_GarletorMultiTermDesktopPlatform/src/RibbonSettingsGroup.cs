using Garletor.Core.Settings;
using RibbonSettingsDisplayMode = Infragistics.Win.UltraWinToolbars.RibbonDisplayMode;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	public class RibbonSettingsGroup:SettingsGroup
	{
		/// <summary>
		/// GetSetting and GetDefaultValue both match on this string, not on the constant's name, so
		/// it is the setting id.
		/// </summary>
		private const string RibbonIsMinimized_Setting = "RibbonDisplayMode";

		public Setting<RibbonSettingsDisplayMode> DisplayMode
		{
			get
			{
				return GetSetting<RibbonSettingsDisplayMode>(RibbonIsMinimized_Setting);
			}
		}

		/// <summary>
		/// Only the ribbon display mode gets a default here, which is Full; any other id goes to
		/// the base group.
		/// </summary>
		protected override object GetDefaultValue(string settingId)
		{
			if(settingId == RibbonIsMinimized_Setting)
			{
				return RibbonSettingsDisplayMode.Full;
			}

			return base.GetDefaultValue(settingId);
		}
	}
}
