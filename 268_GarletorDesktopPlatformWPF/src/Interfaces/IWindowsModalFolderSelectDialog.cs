using System.Windows;
using Garletor.Desktop.Platform.Interfaces.FileSelection;

namespace Garletor.Desktop.Platform.WPF.Interfaces
{
	/// <summary>
	/// Provides a windows implementation of an artificial IModalFolderSelectDialog.
	/// </summary>
	public interface IWindowsModalFolderSelectDialog: IModalFolderSelectDialog
	{
		/// <summary>
		/// Shows the dialog as a modal dialog.
		/// </summary>
		/// <param name="owner">The window that is the owner of the modal dialog.</param>
		/// <param name="throwOnError">If set true this method will throw if the ICommonFileDialog implementation cannot be constructed otherwise the implementation returns false</param>
		bool? ShowDialog(Window owner = null, bool throwOnError = false);
		
		/// <summary>
		/// Shows the dialog as a modal dialog.
		/// </summary>
		/// <param name="owner">A handle to the window that will own the modal dialog box.</param>
		/// <param name="throwOnError">If set true this method will throw if the ICommonFileDialog implementation cannot be constructed otherwise the implementation returns false</param>
		bool? ShowDialog(nint owner, bool throwOnError = false);
	}
}
