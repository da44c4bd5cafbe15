using System;

namespace Garletor.Desktop.Platform.Interfaces.FileSelection
{
	/// <summary>
	/// File dialog with a common set of options. ShowDialog runs onOk or onCancel depending on the
	/// user's choice.
	/// </summary>
	public interface IFileDialog : IDisposable
	{
		string Filter { get; set; }
		string FileName { get; set; }
		string[] FileNames { get; }

		/// <summary>
		/// Runs the form as a modal dialog box with a default owner.
		/// </summary>
		bool ShowDialog(Action onOk, Action onCancel = null);

		/// <summary>
		/// restoreDirectory defaults to true.
		/// </summary>
		void ConfigureFileDialog(string initialPath, string dialogTitle, bool restoreDirectory = true);
	}
}
