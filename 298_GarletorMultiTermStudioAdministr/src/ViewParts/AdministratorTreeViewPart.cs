using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Administrator.ViewParts
{
	/// <summary>
	/// Tree pane docked on the left of the administrator view: the servers the user has signed in to (whose
	/// credentials are kept), and under a signed-in server its termbases and their parts. A node's children are read
	/// when it is expanded; selecting a node hands it to the administrator service.
	/// </summary>
	[ViewPart(Id = "MultiTerm.Studio.AdministratorTreeViewPart", Name = "AdministratorTreeViewPart_Name",
		Description = "AdministratorTreeViewPart_Description", Icon = "AdministratorView_Icon", TargetViewId = "MultiTerm.Studio.AdministratorView")]
	[DockingViewPartLayout(PreferredGroupStyle = DockingGroupStyle.Tabbed, PreferredHeight = 200, PreferredLocation = DockedLocation.BottomLeft, Visible = true, DockedArea = DockedArea.Left)]
	class AdministratorTreeViewPart : AbstractViewPart
	{
		/// <summary>The text of the placeholder child that lets a node not yet read show as expandable.</summary>
		private const string NotRead = "...";

		private readonly TreeView _Tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, BorderStyle = BorderStyle.None };
		private IAdministratorService _AdministratorService;
		private IContextMenu _ContextMenu;

		public override Control GetControl()
		{
			return _Tree;
		}

		/// <summary>Returning false keeps the pane in place; the user cannot remove it.</summary>
		public override bool OnRemove()
		{
			return false;
		}

		protected override void OnInit(IViewPartSite site, ISettingsGroup preferences)
		{
			base.OnInit(site, preferences);
			_AdministratorService = ViewPartSite.ServiceContext.GetService<IAdministratorService>();
			_ContextMenu = ViewPartSite.CommandBars.CreateContextMenu("MultiTerm.Studio.AdministratorTreeContextMenu");

			_Tree.BeforeExpand += (sender, e) => ReadChildren(e.Node, false);
			_Tree.AfterSelect += (sender, e) =>
			{
				TreeNode termbase = e.Node;
				while (termbase != null && !(termbase.Tag is TermbaseNode)) termbase = termbase.Parent;
				_AdministratorService.SelectTreeNode(e.Node.Tag, termbase?.Tag);
			};
			_Tree.NodeMouseClick += Tree_NodeMouseClick;
			_AdministratorService.ObjectChanged += AdministratorService_ObjectChanged;

			var servers = GlobalServices.Context.GetService<IServerConnectionService>().Servers;
			foreach (Uri server in servers.OrderBy(uri => uri.Host))
			{
				_Tree.Nodes.Add(CreateTreeNode(new ServerNode(server)));
			}
		}

		private static TreeNode CreateTreeNode(BaseNode node)
		{
			var treeNode = new TreeNode(node.DisplayName) { Tag = node };
			if (!(node is UserNode || node is RoleNode || node is CatalogNode || node is DefinitionNode || node is PublicObjectsNode))
			{
				treeNode.Nodes.Add(NotRead);
			}
			return treeNode;
		}

		/// <summary>
		/// Fills a tree node with its node's children: once, when it still holds the placeholder, or again when asked
		/// to. A node that can't give its children (the server or the engine refusing) shows why and stays empty.
		/// </summary>
		private void ReadChildren(TreeNode treeNode, bool again)
		{
			if (!again && !(treeNode.Nodes.Count == 1 && treeNode.Nodes[0].Tag == null)) return;
			List<BaseNode> children;
			try
			{
				children = ((BaseNode)treeNode.Tag).GetChildren().ToList();
			}
			catch (Exception exception)
			{
				treeNode.Nodes.Clear();
				GlobalServices.MessageService.ShowError(exception);
				return;
			}
			_Tree.BeginUpdate();
			treeNode.Nodes.Clear();
			foreach (BaseNode child in children)
			{
				treeNode.Nodes.Add(CreateTreeNode(child));
			}
			_Tree.EndUpdate();
		}

		/// <summary>
		/// After a change the selected node is read again: signing in or out changes what a server holds, and the
		/// other changes what the node lists. The service is told the node again, so the conditions re-evaluate.
		/// </summary>
		private void AdministratorService_ObjectChanged()
		{
			TreeNode selected = _Tree.SelectedNode;
			if (selected == null) return;
			if (selected.Tag is ServerNode server && !server.IsConnected())
			{
				selected.Nodes.Clear();
				selected.Nodes.Add(NotRead);
				selected.Collapse();
			}
			else if (selected.IsExpanded || _AdministratorService.ChangeType == tAdminChangeType.ELogin)
			{
				ReadChildren(selected, true);
				selected.Expand();
			}
			selected.Text = ((BaseNode)selected.Tag).DisplayName;
		}

		private void Tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Button != MouseButtons.Right) return;
			_Tree.SelectedNode = e.Node;
			_ContextMenu.Clear();
			if (e.Node.Tag is ServerNode)
			{
				_ContextMenu.Add("MultiTerm.Studio.AdministratorLoginAction");
				_ContextMenu.Add("MultiTerm.Studio.AdministratorLogoutAction");
			}
			else if (e.Node.Tag is TermbaseNode)
			{
				_ContextMenu.Add("MultiTerm.Studio.AdministratorStartAction");
				_ContextMenu.Add("MultiTerm.Studio.AdministratorStopAction");
			}
			else if (e.Node.Tag is CatalogNode)
			{
				_ContextMenu.Add("MultiTerm.Studio.AdministratorUpdateAction");
			}
			else
			{
				return;
			}
			_ContextMenu.Show();
		}
	}
}
