using System;

namespace Garletor.MultiTerm.Studio.Administrator.Nodes
{
	/// <summary>A user of a termbase in the administrator tree.</summary>
	public class UserNode : BaseNode
	{
		public UserNode(TermbaseData data, string name, long id) : base(data)
		{
			Name = name;
			Id = id;
		}

		public string Name { get; }

		/// <summary>The user's id on the server; 0 when the server's list gives none.</summary>
		public long Id { get; }

		public override string DisplayName
		{
			get { return Name; }
		}

		/// <summary>Whether the user is the one signed in to the server.</summary>
		public bool IsMyself
		{
			get { return string.Equals(Name, Data.Server.Credentials?.UserName, StringComparison.OrdinalIgnoreCase); }
		}

		/// <summary>Set once the user has been removed from the termbase.</summary>
		public bool IsRemoved { get; set; }

		public override void NotifyHandler(INodeHandler handler)
		{
			handler.HandleNode(this);
		}
	}
}
