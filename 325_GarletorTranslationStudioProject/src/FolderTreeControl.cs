using System;
using System.Windows.Forms;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.FilesView;

namespace Garletor.TranslationStudio.ProjectManagement
{
	/// <summary>
	/// The tree of a project's folders (the root folders of its file data, with their subfolders), each node tagged
	/// with its <see cref="Folder"/>. It follows the file data: when its folders or files change, or it is built again,
	/// the tree is built again with the folder of the same path selected.
	/// </summary>
	public class FolderTreeControl : TreeView
	{
		private IProjectFileData _fileData;

		public FolderTreeControl()
		{
			HideSelection = false;
		}

		/// <summary>
		/// The file data the tree shows; null empties the tree.
		/// </summary>
		public IProjectFileData FileData
		{
			get => _fileData;
			set
			{
				if (_fileData != null)
				{
					_fileData.FoldersChanged -= FileData_Changed;
					_fileData.FilesChanged -= FileData_Changed;
					if (_fileData is ProjectExplorerFileData explorerData)
					{
						explorerData.Refreshed -= FileData_Changed;
					}
				}
				_fileData = value;
				if (_fileData != null)
				{
					_fileData.FoldersChanged += FileData_Changed;
					_fileData.FilesChanged += FileData_Changed;
					if (_fileData is ProjectExplorerFileData explorerData)
					{
						explorerData.Refreshed += FileData_Changed;
					}
				}
				BuildTree(null);
			}
		}

		/// <summary>
		/// The folder of the node selected; setting a folder the tree doesn't hold selects none.
		/// </summary>
		public Folder SelectedFolder
		{
			get => SelectedNode?.Tag as Folder;
			set => SelectedNode = value == null ? null : FindNode(Nodes, node => node.Tag == value);
		}

		/// <summary>
		/// Selects the folder of the path (as <see cref="Folder.FullPath"/> gives it) under the first root.
		/// </summary>
		public void SelectFolder(string path)
		{
			SelectedFolder = _fileData?.GetFolder(path);
		}

		private void FileData_Changed(object sender, EventArgs e)
		{
			BuildTree(SelectedFolder?.FullPath);
		}

		private void BuildTree(string selectedPath)
		{
			BeginUpdate();
			try
			{
				Nodes.Clear();
				if (_fileData != null)
				{
					foreach (var root in _fileData.GetRootFolders())
					{
						Nodes.Add(CreateNode(root));
					}
					ExpandAll();
				}
			}
			finally
			{
				EndUpdate();
			}
			if (selectedPath != null)
			{
				SelectFolder(selectedPath);
			}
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

		private static TreeNode FindNode(TreeNodeCollection nodes, Predicate<TreeNode> match)
		{
			foreach (TreeNode node in nodes)
			{
				var found = match(node) ? node : FindNode(node.Nodes, match);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}
