using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	/// <summary>
	/// The files view's folder tree: the language shown, a search box for file names, the tree of the project's
	/// folders (its context menu the folder actions) and whether a folder's files include those of its subfolders.
	/// </summary>
	internal class FolderTreeViewPartControl : UserControl, IInternalUIControl
	{
		private readonly CheckBox _allDescendants;
		private readonly TextBox _search;
		private IContextMenu _folderContextMenu;

		public FolderTreeViewPartControl()
		{
			ProjectLanguagesComboBox = new ProjectLanguagesComboBox { Name = "Languages", Dock = DockStyle.Top };
			_search = new TextBox { Name = "Search", Dock = DockStyle.Top };
			_search.TextChanged += (sender, e) => SearchTermChanged?.Invoke(_search.Text);
			FolderTreeControl = new FolderTreeControl { Name = "Folders", Dock = DockStyle.Fill };
			FolderTreeControl.MouseUp += FolderTreeControl_MouseUp;
			_allDescendants = new CheckBox { Name = "AllDescendants", Dock = DockStyle.Bottom, Text = StringResources.FolderTreeView_AllDescendants };
			_allDescendants.CheckedChanged += (sender, e) => AllDescendantsChanged?.Invoke(this, EventArgs.Empty);
			Controls.Add(FolderTreeControl);
			Controls.Add(_allDescendants);
			Controls.Add(_search);
			Controls.Add(ProjectLanguagesComboBox);
		}

		/// <summary>
		/// Raised with the text typed in the search box.
		/// </summary>
		public event Action<string> SearchTermChanged;

		public event EventHandler AllDescendantsChanged;

		public FolderTreeControl FolderTreeControl { get; }

		public ProjectLanguagesComboBox ProjectLanguagesComboBox { get; }

		/// <summary>
		/// Whether the files of a folder's subfolders are listed with its own.
		/// </summary>
		public bool AllDescendants => _allDescendants.Checked;

		public void SetShowAllDescendantsChecked(bool value)
		{
			_allDescendants.Checked = value;
		}

		/// <summary>
		/// The menu a right click on a folder shows (the folder clicked selected first); none without a menu.
		/// </summary>
		public void SetFolderContextMenu(IContextMenu contextMenu)
		{
			_folderContextMenu = contextMenu;
			if (contextMenu != null)
			{
				contextMenu.SourceControl = FolderTreeControl;
			}
		}

		private void FolderTreeControl_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right || _folderContextMenu == null)
			{
				return;
			}
			var node = FolderTreeControl.GetNodeAt(e.Location);
			if (node != null)
			{
				FolderTreeControl.SelectedNode = node;
				_folderContextMenu.Show(FolderTreeControl.PointToScreen(e.Location));
			}
		}
	}
}
