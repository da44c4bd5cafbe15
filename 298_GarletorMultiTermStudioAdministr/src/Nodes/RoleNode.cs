namespace Garletor.MultiTerm.Studio.Administrator.Nodes
{
	/// <summary>A role of a termbase in the administrator tree.</summary>
	public class RoleNode : BaseNode
	{
		public RoleNode(TermbaseData data, string name, string description, int id) : base(data)
		{
			Name = name;
			Description = description;
			Id = id;
		}

		public string Name { get; set; }

		public string Description { get; set; }

		/// <summary>The role's id on the server.</summary>
		public int Id { get; }

		public override string DisplayName
		{
			get { return Name; }
		}

		public override void NotifyHandler(INodeHandler handler)
		{
			handler.HandleNode(this);
		}
	}
}
