using System;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Administrator.ViewParts
{
	/// <summary>
	/// List pane of the administrator view: what the selected tree node holds (a catalog node's objects, a roles or
	/// users node's roles or users, any other node's children) with their descriptions. Choosing a catalog object,
	/// role or user hands it to the administrator service; when the node can't be read, the list shows why.
	/// </summary>
	class AdministratorListViewPart : AbstractViewPart
	{
		private readonly ListView _List = new ListView
		{
			Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false,
			BorderStyle = BorderStyle.None
		};
		private IAdministratorService _AdministratorService;

		public AdministratorListViewPart()
		{
			_List.Columns.Add("Name", 220);
			_List.Columns.Add("Description", 400);
		}

		public override Control GetControl()
		{
			return _List;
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
			_AdministratorService.TreeNodeSelected += Fill;
			_AdministratorService.ObjectChanged += Fill;
			_List.SelectedIndexChanged += List_SelectedIndexChanged;
		}

		/// <summary>Fills the list from the selected node; its name becomes the pane's title.</summary>
		private void Fill()
		{
			_List.BeginUpdate();
			_List.Items.Clear();
			var node = _AdministratorService.TreeNode as BaseNode;
			ViewPartSite.Title = node == null ? string.Empty : node.DisplayName;
			try
			{
				if (node is CatalogNode catalogNode)
				{
					ICatalogObjects objects = catalogNode.GetCatalogObjects();
					for (int index = 0; index < objects.Count; index++)
					{
						ICatalogObject item = objects.GetAt(index);
						AddItem(item.Name, item.Description, item);
					}
				}
				else if (node is RoleObjectsNode roles)
				{
					roles.Roles.ForEach(role => AddItem(role.Name, role.Description, role));
				}
				else if (node is UserObjectsNode users)
				{
					users.Users.ForEach(user => AddItem(user.Name, string.Empty, user));
				}
				else if (node is TermbaseNode termbase)
				{
					foreach (BaseNode child in termbase.GetChildren()) AddItem(child.DisplayName, string.Empty, null);
				}
				else if (node is ServerNode server)
				{
					foreach (TermbaseNode child in server.GetChildren()) AddItem(child.Name, child.Data.Description, null);
				}
			}
			catch (Exception exception)
			{
				_List.Items.Clear();
				AddItem(exception.Message, string.Empty, null).ForeColor = System.Drawing.Color.Firebrick;
			}
			finally
			{
				_List.EndUpdate();
			}
		}

		private ListViewItem AddItem(string name, string description, object tag)
		{
			var item = new ListViewItem(new[] { name, description }) { Tag = tag };
			_List.Items.Add(item);
			return item;
		}

		private void List_SelectedIndexChanged(object sender, EventArgs e)
		{
			object selected = _List.SelectedItems.Count == 1 ? _List.SelectedItems[0].Tag : null;
			if (_AdministratorService.TreeNode is CatalogNode)
				_AdministratorService.SelectCatalogObject(selected as ICatalogObject);
			else if (_AdministratorService.TreeNode is RoleObjectsNode)
				_AdministratorService.SelectRoleNode(selected as RoleNode);
			else if (_AdministratorService.TreeNode is UserObjectsNode)
				_AdministratorService.SelectUserNode(selected as UserNode);
		}
	}
}
