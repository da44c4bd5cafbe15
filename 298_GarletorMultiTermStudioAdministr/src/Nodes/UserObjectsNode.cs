using System.Collections.Generic;

namespace Garletor.MultiTerm.Studio.Administrator.Nodes
{
	/// <summary>The users of a termbase in the administrator tree; the list is read from the server when first asked for.</summary>
	public class UserObjectsNode : BaseNode
	{
		private List<UserNode> _Users;

		public UserObjectsNode(TermbaseData data) : base(data)
		{
		}

		public override string DisplayName
		{
			get { return PluginResources.AdministratorTreeView_Users; }
		}

		public List<UserNode> Users
		{
			get { return _Users ?? (_Users = Data.GetUsers()); }
		}

		/// <summary>The users a job has just added or removed, for the view to show.</summary>
		public List<UserNode> ChangedUsersList { get; set; }

		public override IEnumerable<BaseNode> GetChildren()
		{
			return Users;
		}

		public override void NotifyHandler(INodeHandler handler)
		{
			handler.HandleNode(this);
		}
	}
}
