/*
 * Settings host UI that is hosted as a WinForms Control.
 */
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.InternalUI
{
	public interface ISettingsControlUI : IAbstractSettingsHostUI
	{
		Control Control { get; }
	}
}
