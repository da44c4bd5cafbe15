using System.Collections.Generic;

namespace Garletor.MultiTerm.Studio.Administrator.Nodes
{
	/// <summary>The roles of a termbase in the administrator tree; the list is read from the server when first asked for.</summary>
	public class RoleObjectsNode : BaseNode
	{
		private List<RoleNode> _Roles;

		public RoleObjectsNode(TermbaseData data) : base(data)
		{
		}

		public override string DisplayName
		{
			get { return PluginResources.AdministratorTreeView_Roles; }
		}

		public List<RoleNode> Roles
		{
			get { return _Roles ?? (_Roles = Data.GetRoles()); }
		}

		/// <summary>The role a job has just created or changed, for the view to select.</summary>
		public RoleNode ChangedRole { get; set; }

		public override IEnumerable<BaseNode> GetChildren()
		{
			return Roles;
		}

		public override void NotifyHandler(INodeHandler handler)
		{
			handler.HandleNode(this);
		}
	}
}
