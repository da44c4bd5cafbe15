using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	public delegate void AdministratorTreeNodeSelectedHandler();

	public delegate void AdministratorCatalogObjectSelectedHandler();

	public delegate void AdministratorRoleNodeSelectedHandler();

	public delegate void AdministratorUserNodeSelectedHandler();

	public delegate void AdministratorTreeNodeSelectedFinishedHandler();

	public delegate void AdministratorObjectChangedHandler();

	public delegate void AdministratorLockChangedHandler();

	public delegate void AdministratorServiceStopedHandler();

	/// <summary>
	/// Shared selection and lock state of the administrator view; these events carry no arguments,
	/// so handlers read the current node or object from the properties.
	/// </summary>
	public interface IAdministratorService : IService
	{
		event AdministratorTreeNodeSelectedHandler TreeNodeSelected;

		event AdministratorTreeNodeSelectedFinishedHandler TreeNodeSelectedFinished;

		event AdministratorObjectChangedHandler ObjectChanged;

		event AdministratorLockChangedHandler LockChanged;

		event AdministratorCatalogObjectSelectedHandler CatalogObjectSelected;

		/// <summary>
		/// Raised when the termbase of the selection changes (before TreeNodeSelected).
		/// </summary>
		event AdministratorTreeNodeSelectedHandler TermbaseNodeSelected;

		event AdministratorRoleNodeSelectedHandler RoleNodeSelected;

		event AdministratorUserNodeSelectedHandler UserNodeSelected;

		event AdministratorServiceStopedHandler ServiceStoped;

		bool Unlocked { get; set; }

		object TreeNode { get; }

		ICatalogObject CatalogObject { get; }

		/// <summary>
		/// The termbase node selected, or the one the selected node is under; null for a server or nothing.
		/// </summary>
		object TermbaseNode { get; }

		object RoleNode { get; }

		object UserNode { get; }

		tAdminChangeType ChangeType { get; }

		void SelectTreeNode(object treeNode);

		void SelectCatalogObject(ICatalogObject catalogObject);

		/// <summary>
		/// Selects a tree node with the termbase it is under (the node itself for a termbase, null for a server).
		/// </summary>
		void SelectTreeNode(object treeNode, object termbaseNode);

		void SelectRoleNode(object roleNode);

		void SelectUserNode(object userNode);

		/// <summary>
		/// Action enablement is keyed by a string id.
		/// </summary>
		void SetActionEnabled(string id, bool enabled);

		bool GetActionEnabled(string id);

		/// <summary>
		/// Handlers can read the change type from ChangeType.
		/// </summary>
		void NotifyObjectChange(tAdminChangeType change);
	}
}
