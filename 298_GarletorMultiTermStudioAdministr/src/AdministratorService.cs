using System.Collections.Generic;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Administrator
{
	/// <summary>
	/// Application-scoped service: one instance holds the administrator view's selection (tree node, catalog object,
	/// role and user), its lock, and the enabled state the conditions keep for their actions.
	/// </summary>
	[Service(Id = "MultiTerm.Studio.AdministratorService",
		Name = "Service_Administrator_Name",
		Description = "Service_Administrator_Description",
		Scope = ServiceScope.Application)]
	internal class AdministratorService : AbstractService, IAdministratorService
	{
		private readonly Dictionary<string, bool> _ActionStates = new Dictionary<string, bool>();
		private bool _Unlocked = true;

		public event AdministratorTreeNodeSelectedHandler TreeNodeSelected;
		public event AdministratorTreeNodeSelectedFinishedHandler TreeNodeSelectedFinished;
		public event AdministratorObjectChangedHandler ObjectChanged;
		public event AdministratorLockChangedHandler LockChanged;
		public event AdministratorCatalogObjectSelectedHandler CatalogObjectSelected;
		public event AdministratorTreeNodeSelectedHandler TermbaseNodeSelected;
		public event AdministratorRoleNodeSelectedHandler RoleNodeSelected;
		public event AdministratorUserNodeSelectedHandler UserNodeSelected;
		public event AdministratorServiceStopedHandler ServiceStoped;

		/// <summary>False while a job runs; LockChanged is raised on every set.</summary>
		public bool Unlocked
		{
			get { return _Unlocked; }
			set
			{
				_Unlocked = value;
				LockChanged?.Invoke();
			}
		}

		public object TreeNode { get; private set; }

		public ICatalogObject CatalogObject { get; private set; }

		public object TermbaseNode { get; private set; }

		public object RoleNode { get; private set; }

		public object UserNode { get; private set; }

		public tAdminChangeType ChangeType { get; private set; }

		/// <summary>
		/// A new tree node clears the catalog object, role and user chosen under the old one. TreeNodeSelectedFinished
		/// runs after all TreeNodeSelected handlers.
		/// </summary>
		public void SelectTreeNode(object treeNode)
		{
			SelectTreeNode(treeNode, treeNode is Nodes.TermbaseNode ? treeNode : TermbaseNode);
		}

		/// <summary>
		/// TermbaseNodeSelected is raised (before TreeNodeSelected) only when the termbase changes.
		/// </summary>
		public void SelectTreeNode(object treeNode, object termbaseNode)
		{
			bool termbaseChanged = TermbaseNode != termbaseNode;
			TermbaseNode = termbaseNode;
			TreeNode = treeNode;
			CatalogObject = null;
			RoleNode = null;
			UserNode = null;
			if (termbaseChanged) TermbaseNodeSelected?.Invoke();
			TreeNodeSelected?.Invoke();
			TreeNodeSelectedFinished?.Invoke();
		}

		public void SelectCatalogObject(ICatalogObject catalogObject)
		{
			CatalogObject = catalogObject;
			CatalogObjectSelected?.Invoke();
		}

		public void SelectRoleNode(object roleNode)
		{
			RoleNode = roleNode;
			RoleNodeSelected?.Invoke();
		}

		public void SelectUserNode(object userNode)
		{
			UserNode = userNode;
			UserNodeSelected?.Invoke();
		}

		public void SetActionEnabled(string id, bool enabled)
		{
			_ActionStates[id] = enabled;
		}

		/// <summary>An action no condition has set yet is disabled.</summary>
		public bool GetActionEnabled(string id)
		{
			return _ActionStates.TryGetValue(id, out bool enabled) && enabled;
		}

		public void NotifyObjectChange(tAdminChangeType change)
		{
			ChangeType = change;
			ObjectChanged?.Invoke();
		}

		/// <summary>Tells the view parts the service is going, so they let go of what they hold.</summary>
		protected override void OnStop()
		{
			ServiceStoped?.Invoke();
			base.OnStop();
		}
	}
}
