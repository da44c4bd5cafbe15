using System.Collections.Generic;
using Garletor.MultiTerm.Studio.Common.Remoting;

namespace Garletor.MultiTerm.Studio.Administrator.Nodes
{
	/// <summary>
	/// A termbase of a server in the administrator tree: whether it is started (published to its users), and under it
	/// its definition, its catalog object lists, its public objects, users and roles.
	/// </summary>
	public class TermbaseNode : BaseNode
	{
		public TermbaseNode(TermbaseData data, bool started) : base(data)
		{
			IsStarted = started;
		}

		public string Name
		{
			get { return Data.Name; }
		}

		public override string DisplayName
		{
			get { return Data.Name; }
		}

		/// <summary>Whether the termbase is started; set by the start and stop jobs once the server has done it.</summary>
		public bool IsStarted { get; set; }

		/// <summary>Set once the termbase has been removed from the server.</summary>
		public bool IsRemoved { get; set; }

		/// <summary>
		/// Set when the server's termbase list tells that the termbase was made by an older version of the server.
		/// </summary>
		public bool IsUpgradeNeeded { get; set; }

		/// <summary>
		/// Where the termbase keeps its entries; the server's termbase list tells no other than its own database.
		/// </summary>
		public TerminologyType TerminologyType { get; set; } = TerminologyType.Server;

		public TermbaseMaintenanceObject MaintenanceObject
		{
			get { return new TermbaseMaintenanceObject(this); }
		}

		/// <summary>
		/// Whether the termbase is on a server (every termbase of the administrator's tree is).
		/// </summary>
		public bool IsRemote()
		{
			return Data?.Server != null;
		}

		public override IEnumerable<BaseNode> GetChildren()
		{
			return new BaseNode[]
			{
				new DefinitionNode(Data),
				new CatalogNode(Data, CatalogNode.tType.Layout),
				new CatalogNode(Data, CatalogNode.tType.Filter),
				new CatalogNode(Data, CatalogNode.tType.InputModel),
				new CatalogNode(Data, CatalogNode.tType.Import),
				new CatalogNode(Data, CatalogNode.tType.Export),
				new PublicObjectsNode(Data),
				new UserObjectsNode(Data),
				new RoleObjectsNode(Data)
			};
		}

		public override void NotifyHandler(INodeHandler handler)
		{
			handler.HandleNode(this);
		}
	}
}
