using System;
using System.IO;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Lets the user pick a folder, starting at <see cref="FolderDisplayName"/> or the folder given
	/// to <see cref="SetSelection"/>; <see cref="FolderPath"/> holds the folder picked and
	/// <see cref="SelChanged"/> reports it. The dialog is the framework's folder dialog, which has
	/// no native window to hand to listeners, so <see cref="Handle"/> stays zero and
	/// <see cref="Initialized"/>, which would hand it over, is not raised.
	/// </summary>
	public class ShellFolderBrowser : IDisposable
	{
		private readonly FolderBrowserDialog _dialog = new FolderBrowserDialog();

		public event EventHandler Initialized;

		public event FolderSelChangedEventHandler SelChanged;

		public BrowseFlags BrowseFlags { get; set; }

		/// <summary>
		/// The text shown above the folder tree.
		/// </summary>
		public string Title { get; set; }

		/// <summary>
		/// The display name of the folder picked.
		/// </summary>
		public string FolderDisplayName { get; set; }

		/// <summary>
		/// The path of the folder picked; empty until one was picked.
		/// </summary>
		public string FolderPath { get; private set; } = string.Empty;

		/// <summary>
		/// The native dialog window while it is shown; zero when there is none to reach.
		/// </summary>
		public IntPtr Handle { get; private set; }

		public void SetSelection(string folderPath)
		{
			_dialog.SelectedPath = folderPath;
		}

		/// <summary>
		/// Shows the dialog; true when the user picked a folder.
		/// </summary>
		public bool ShowDialog(IWin32Window owner)
		{
			_dialog.Description = Title;
			_dialog.ShowNewFolderButton = (BrowseFlags & BrowseFlags.NoNewFolderButton) == 0;
			if (!string.IsNullOrEmpty(FolderDisplayName) && Directory.Exists(FolderDisplayName))
			{
				_dialog.SelectedPath = FolderDisplayName;
			}
			if (_dialog.ShowDialog(owner) != DialogResult.OK)
			{
				return false;
			}
			FolderPath = _dialog.SelectedPath;
			FolderDisplayName = Path.GetFileName(FolderPath.TrimEnd(Path.DirectorySeparatorChar));
			SelChanged?.Invoke(this, new FolderSelChangedEventArgs(FolderPath));
			return true;
		}

		public void Dispose()
		{
			_dialog.Dispose();
		}
	}
}
