using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
	/// <summary>
	/// Settings host shown as a control rather than a dialog.
	/// </summary>
	internal interface ISettingsControlUI : IAbstractSettingsHostUI
	{
		Control Control { get; }
	}
}
