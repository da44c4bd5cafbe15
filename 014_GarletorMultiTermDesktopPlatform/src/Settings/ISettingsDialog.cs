using System;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
	/// <summary>
	/// A settings dialog: its pages save when the user confirms it, and the user settings are stored.
	/// </summary>
	public interface ISettingsDialog : IAbstractSettingsHost, IDisposable
	{
		/// <summary>
		/// The dialog's title; it must be set before <see cref="ShowDialog"/>.
		/// </summary>
		string Title { get; set; }

		/// <summary>
		/// False disables resetting the pages to their defaults.
		/// </summary>
		bool HasDefaultSettings { get; set; }

		ISettingsPageReference ActivateSettingsPage(string[] path);

		ISettingsPageCategoryReference ActivateSettingsPageCategory(string[] path);

		/// <summary>
		/// Shows the dialog modally; true when the user confirmed it.
		/// </summary>
		bool ShowDialog(IWin32Window owner);
	}
}
