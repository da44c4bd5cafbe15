using System;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
	/// <summary>
	/// Prompts the user to select a file to open.
	/// </summary>
	public interface IOpenFileDialog : IDisposable
	{
		/// <summary>
		/// Gets or sets a value indicating whether the dialog box displays a warning if the user specifies a file name that does not exist.
		/// </summary>
		/// <returns>true if the dialog box displays a warning if the user specifies a file name that does not exist; otherwise, false.</returns>
		bool CheckFileExists { get; set; }

		/// <summary>
		/// Gets or sets the current file name filter string, which determines the choices that appear in the "Open" dialog box.
		/// </summary>
		/// <returns>The file filtering options available in the dialog box.</returns>
		string Filter { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the dialog box allows multiple files to be selected.
		/// </summary>
		/// <returns>true if multiple files can be selected; otherwise, false. The default value is false.</returns>
		bool Multiselect { get; set; }

		/// <summary>
		/// Gets or sets a string containing the first file name selected in the file dialog box.
		/// </summary>
		/// <returns>A string that is the first path and file name selected in the file dialog box. If the user selects the file name from the list of most recently used files, this property does not contain the path. If no file is selected, this property returns an empty string ("").</returns>
		string FileName { get; set; }

		/// <summary>
		/// Runs the form as a modal dialog box with a default owner.
		/// </summary>
		/// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
		DialogResult ShowDialog();
	}
}
