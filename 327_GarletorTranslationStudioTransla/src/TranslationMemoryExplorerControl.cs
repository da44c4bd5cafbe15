using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// The translation memory manager's explorer: a tree of its folders (the memories and the language resource
	/// groups the service lists), each memory with its language directions. Selecting a memory or a language
	/// direction opens it for maintenance (its session becomes the active one). Above the tree, the active session's
	/// source and target languages.
	/// </summary>
	internal class TranslationMemoryExplorerControl : UserControl, IInternalUIControl, ITranslationMemoryExplorer
	{
		private readonly TranslationMemoryManagementService _service;
		private readonly TreeView _tree;
		private bool _refreshing;
		private bool _selecting;

		public TranslationMemoryExplorerControl(TranslationMemoryManagementService service)
		{
			_service = service;
			_tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, Name = "TranslationMemoryExplorer" };
			_tree.AfterSelect += Tree_AfterSelect;
			Controls.Add(_tree);
			Controls.Add(new MaintenanceEditorLanguagesControl(service) { Dock = DockStyle.Top, Name = "ActiveSessionLanguages" });
			_service.TranslationMemoriesChanged += Service_TranslationMemoriesChanged;
			_service.LanguageResourceGroupsChanged += Service_TranslationMemoriesChanged;
			Refresh();
		}

		public event EventHandler SelectedNodeChanged;

		/// <summary>
		/// The tree (what the tests look at).
		/// </summary>
		public TreeView Tree => _tree;

		/// <summary>
		/// The folder of the node selected (the folder itself, or the one a memory or direction is in).
		/// </summary>
		public TmExplorerFolder SelectedFolder
		{
			get
			{
				TreeNode node = _tree.SelectedNode;
				while (node?.Parent != null)
				{
					node = node.Parent;
				}
				return node?.Tag is TmExplorerFolder folder ? folder : TmExplorerFolder.None;
			}
		}

		public IList<IManagementObject> GetChildManagementObjects(TmExplorerFolder folder)
		{
			switch (folder)
			{
				case TmExplorerFolder.MemoriesFolder:
					return _service.TranslationMemories.OfType<IManagementObject>().ToList();
				case TmExplorerFolder.LanguageResourcesFolder:
					return _service.LanguageResourceGroups.OfType<IManagementObject>().ToList();
				default:
					return new List<IManagementObject>();
			}
		}

		public IManagementObject SelectedManagementObject
		{
			get { return _tree.SelectedNode?.Tag as IManagementObject; }
			set
			{
				TreeNode node = value == null ? null : FindNode(_tree.Nodes, value);
				_selecting = true;
				try
				{
					_tree.SelectedNode = node;
				}
				finally
				{
					_selecting = false;
				}
				OnNodeSelected(node);
			}
		}

		/// <summary>
		/// Builds the tree again from the service's lists, keeping the selection where its object is still listed.
		/// </summary>
		public new void Refresh()
		{
			object selected = _tree.SelectedNode?.Tag;
			_refreshing = true;
			try
			{
				_tree.BeginUpdate();
				_tree.Nodes.Clear();
				AddFolder(TmExplorerFolder.MemoriesFolder, StringResources.TmExplorer_TranslationMemoriesFolder);
				AddFolder(TmExplorerFolder.LanguageResourcesFolder, StringResources.TmExplorer_LanguageResourceGroupsFolder);
				_tree.ExpandAll();
				TreeNode node = selected is IManagementObject managementObject ? FindNode(_tree.Nodes, managementObject) : null;
				_tree.SelectedNode = node ?? (selected is TmExplorerFolder ? _tree.Nodes.Cast<TreeNode>().FirstOrDefault(n => Equals(n.Tag, selected)) : null);
			}
			finally
			{
				_tree.EndUpdate();
				_refreshing = false;
			}
			base.Refresh();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_service.TranslationMemoriesChanged -= Service_TranslationMemoriesChanged;
				_service.LanguageResourceGroupsChanged -= Service_TranslationMemoriesChanged;
			}
			base.Dispose(disposing);
		}

		private void AddFolder(TmExplorerFolder folder, string text)
		{
			TreeNode folderNode = _tree.Nodes.Add(text);
			folderNode.Tag = folder;
			foreach (IManagementObject managementObject in GetChildManagementObjects(folder))
			{
				TreeNode node = folderNode.Nodes.Add(managementObject.Name);
				node.Tag = managementObject;
				if (managementObject is ITranslationMemoryManagementObject translationMemory && translationMemory.LanguageDirections.Length > 1)
				{
					foreach (ITranslationMemoryLanguageDirectionManagementObject direction in translationMemory.LanguageDirections)
					{
						node.Nodes.Add(direction.Name).Tag = direction;
					}
				}
			}
		}

		private static TreeNode FindNode(TreeNodeCollection nodes, object tag)
		{
			foreach (TreeNode node in nodes)
			{
				if (ReferenceEquals(node.Tag, tag))
				{
					return node;
				}
				TreeNode found = FindNode(node.Nodes, tag);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (!_refreshing && !_selecting)
			{
				OnNodeSelected(e.Node);
			}
		}

		private void OnNodeSelected(TreeNode node)
		{
			(node?.Tag as IOpenForMaintance)?.OpenForMaintenance();
			SelectedNodeChanged?.Invoke(this, EventArgs.Empty);
		}

		private void Service_TranslationMemoriesChanged(object sender, EventArgs e)
		{
			Refresh();
		}
	}
}
