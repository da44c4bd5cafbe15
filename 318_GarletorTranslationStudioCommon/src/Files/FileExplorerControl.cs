using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
	/// <summary>
	/// Shows file data as a folder tree beside a list of the picked folder's files (with those of its subfolders when
	/// <see cref="AllDescendants"/> is set); the files the user selects in the list are <see cref="SelectedFiles"/>.
	/// </summary>
	public class FileExplorerControl : UserControl
	{
		private readonly TreeView _folderTree;
		private readonly ListView _fileList;
		private FileDataController _fileDataController = new FileDataController();
		private bool _allDescendants;
		private bool _onlyShowTranslatableFiles;

		public FileExplorerControl()
		{
			_folderTree = new TreeView { Dock = DockStyle.Left, Width = 200, HideSelection = false };
			_fileList = new ListView { Dock = DockStyle.Fill, View = View.List, MultiSelect = true, HideSelection = false };
			Controls.Add(_fileList);
			Controls.Add(new Splitter { Dock = DockStyle.Left });
			Controls.Add(_folderTree);
			_folderTree.AfterSelect += (sender, e) => SelectFolder(e.Node);
		}

		public FileDataController FileDataController
		{
			get => _fileDataController;
			set
			{
				_fileDataController = value;
				ShowFolders();
			}
		}

		public IFileData FileData
		{
			get => _fileDataController.FileData;
			set
			{
				if (FileData != null)
				{
					FileData.FoldersChanged -= FileData_Changed;
					FileData.FilesChanged -= FileData_Changed;
				}
				_fileDataController.FileData = value;
				if (value != null)
				{
					value.FoldersChanged += FileData_Changed;
					value.FilesChanged += FileData_Changed;
				}
				ShowFolders();
			}
		}

		/// <summary>Whether the list shows the files of the picked folder's subfolders too.</summary>
		public bool AllDescendants
		{
			get => _allDescendants;
			set
			{
				_allDescendants = value;
				ListFiles();
			}
		}

		public bool OnlyShowTranslatableFiles
		{
			get => _onlyShowTranslatableFiles;
			set
			{
				_onlyShowTranslatableFiles = value;
				ListFiles();
			}
		}

		/// <summary>The name that tells this explorer from others of the same window; none in a dialog.</summary>
		public string UniqueName { get; set; }

		public IProjectFile[] SelectedFiles => _fileList.SelectedItems.Cast<ListViewItem>().Select(item => (IProjectFile)item.Tag).ToArray();

		private void FileData_Changed(object sender, EventArgs e)
		{
			ShowFolders();
		}

		/// <summary>
		/// Fills the tree with the data's folders and picks the folder of the same path as before, else the first root.
		/// </summary>
		private void ShowFolders()
		{
			var selectedPath = _fileDataController.SelectedFolder?.FullPath;
			_folderTree.BeginUpdate();
			_folderTree.Nodes.Clear();
			foreach (var root in FileData?.GetRootFolders() ?? Enumerable.Empty<Folder>())
			{
				_folderTree.Nodes.Add(CreateNode(root));
			}
			_folderTree.ExpandAll();
			_folderTree.EndUpdate();

			TreeNode selected = null;
			if (_folderTree.Nodes.Count > 0)
			{
				var folder = selectedPath == null ? null : ((Folder)_folderTree.Nodes[0].Tag).GetFolder(selectedPath);
				selected = (folder == null ? null : FindNode(_folderTree.Nodes[0], folder)) ?? _folderTree.Nodes[0];
			}
			_folderTree.SelectedNode = selected;
			SelectFolder(selected);
		}

		private static TreeNode CreateNode(Folder folder)
		{
			var node = new TreeNode(folder.DisplayName) { Tag = folder };
			foreach (var child in folder.Children)
			{
				node.Nodes.Add(CreateNode(child));
			}
			return node;
		}

		private static TreeNode FindNode(TreeNode node, Folder folder)
		{
			return node.Tag == folder ? node : node.Nodes.Cast<TreeNode>().Select(child => FindNode(child, folder)).FirstOrDefault(found => found != null);
		}

		private void SelectFolder(TreeNode node)
		{
			_fileDataController.SelectedFolder = (Folder)node?.Tag;
			ListFiles();
		}

		/// <summary>Lists the picked folder's files, each by its path under that folder.</summary>
		private void ListFiles()
		{
			var depth = (_fileDataController.SelectedFolder?.FullPath ?? string.Empty).Split(Folder.PathSeparators, StringSplitOptions.RemoveEmptyEntries).Length;
			_fileList.BeginUpdate();
			_fileList.Items.Clear();
			foreach (var file in _fileDataController.GetFiles(AllDescendants, OnlyShowTranslatableFiles))
			{
				var folders = (file.PathInProject ?? string.Empty).Split(Folder.PathSeparators, StringSplitOptions.RemoveEmptyEntries).Skip(depth);
				_fileList.Items.Add(new ListViewItem(string.Concat(folders.Select(name => name + "\\")) + file.Filename) { Tag = file });
			}
			_fileList.EndUpdate();
		}
	}
}
