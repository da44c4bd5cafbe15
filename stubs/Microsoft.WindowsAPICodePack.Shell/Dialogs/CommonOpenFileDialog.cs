// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog (Windows API Code Pack): chooses files, or a
// folder when IsFolderPicker is set, through the Windows Forms dialogs.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
	public sealed class CommonOpenFileDialog : CommonFileDialog
	{
		public CommonOpenFileDialog()
		{
		}

		public CommonOpenFileDialog(string name) : base(name)
		{
		}

		public bool Multiselect { get; set; }

		public bool IsFolderPicker { get; set; }

		/// <summary>
		/// This stub passes this to no dialog, so it has no effect; in the library it lets the user
		/// choose shell items outside the file system.
		/// </summary>
		public bool AllowNonFileSystemItems { get; set; }

		public IEnumerable<string> FileNames => FileNameCollection;

		internal override bool RunDialog(IWin32Window owner)
		{
			if (IsFolderPicker)
			{
				using (var dialog = new FolderBrowserDialog { Description = Title, SelectedPath = StartDirectory ?? string.Empty })
				{
					if (dialog.ShowDialog(owner) != DialogResult.OK)
					{
						return false;
					}
					FileNameCollection.Add(dialog.SelectedPath);
					return true;
				}
			}
			using (var dialog = new OpenFileDialog
			{
				Title = Title,
				Multiselect = Multiselect,
				InitialDirectory = StartDirectory,
				FileName = DefaultFileName,
				RestoreDirectory = RestoreDirectory,
				CheckFileExists = EnsureFileExists,
				CheckPathExists = EnsurePathExists
			})
			{
				if (FormsFilter != null)
				{
					dialog.Filter = FormsFilter;
				}
				if (dialog.ShowDialog(owner) != DialogResult.OK)
				{
					return false;
				}
				foreach (var fileName in dialog.FileNames)
				{
					FileNameCollection.Add(fileName);
				}
				return true;
			}
		}
	}
}
