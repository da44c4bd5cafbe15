using System;
using System.IO;
using System.Windows;
using Garletor.Platform.UI.Interfaces;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Picks one folder in the common open file dialog (as a folder picker), starting at <see cref="InputPath"/>.
	/// </summary>
	public class WindowsModalFolderSelectDialog : IWindowsModalFolderSelectDialog
	{
		public string FileNameLabel { get; set; }

		/// <summary>
		/// Whether only folders of the file system may be chosen (no libraries or other shell items).
		/// </summary>
		public bool ForceFileSystem { get; set; } = true;

		public string InputPath { get; set; }

		public string OkButtonLabel { get; set; }

		public string ResultName { get; private set; }

		public string ResultPath { get; private set; }

		public string Title { get; set; }

		public bool? ShowDialog()
		{
			return ShowDialog(null);
		}

		public bool? ShowDialog(Window owner = null, bool throwOnError = false)
		{
			return Show(dialog => owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner), throwOnError);
		}

		public bool? ShowDialog(nint owner, bool throwOnError = false)
		{
			return Show(dialog => dialog.ShowDialog(owner), throwOnError);
		}

		private bool? Show(Func<CommonOpenFileDialog, CommonFileDialogResult> show, bool throwOnError)
		{
			CommonOpenFileDialog dialog;
			try
			{
				dialog = new CommonOpenFileDialog
				{
					IsFolderPicker = true,
					Title = Title,
					InitialDirectory = InputPath,
					AllowNonFileSystemItems = !ForceFileSystem
				};
			}
			catch (Exception) when (!throwOnError)
			{
				return false;
			}

			using (dialog)
			{
				if (show(dialog) != CommonFileDialogResult.Ok)
				{
					return false;
				}
				ResultPath = dialog.FileName;
				ResultName = Path.GetFileName(ResultPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
				return true;
			}
		}
	}
}
