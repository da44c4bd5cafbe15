/*
 * Extends the modal folder dialog with two ShowDialog overloads, owned by an optional WPF Window
 * or a native handle, each able to throw on error.
 */
using System.Windows;
using Garletor.Desktop.Platform.Interfaces.FileSelection;

namespace Garletor.Platform.UI.Interfaces
{
	public interface IWindowsModalFolderSelectDialog : IModalFolderSelectDialog
	{
		bool? ShowDialog(Window owner = null, bool throwOnError = false);

		bool? ShowDialog(nint owner, bool throwOnError = false);
	}
}
