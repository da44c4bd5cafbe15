using System.Windows.Forms;
using Garletor.Core.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
	/// <summary>
	/// Marks a bound control to show whether its setting's value is inherited or set at this level.
	/// </summary>
	public interface ISettingInheritanceFormatter
	{
		void Format(IBindableComponent control, string propertyName, ISettingsGroup settingsGroup, string settingId, bool inherited);

		SettingInheritanceFormatMode Mode { get; }
	}
}
