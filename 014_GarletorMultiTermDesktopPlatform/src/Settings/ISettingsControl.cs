using System;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
	/// <summary>
	/// Settings pages hosted in a control of another window, such as a wizard page.
	/// </summary>
	public interface ISettingsControl : IAbstractSettingsHost, IDisposable
	{
		Control Control { get; }

		/// <summary>
		/// Saves the pages; false when a page's input is not valid.
		/// </summary>
		bool Save();

		void Cancel();

		void Help();
	}
}
