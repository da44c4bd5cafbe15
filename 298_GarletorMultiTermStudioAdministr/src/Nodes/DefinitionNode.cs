using target = Garletor.MultiTerm.Studio.Common;

namespace Garletor.MultiTerm.Studio.Administrator.Nodes
{
	/// <summary>
	/// Administrator User Interface Treeview node.
	/// </summary>
	public class DefinitionNode : BaseNode
	{
		/// <summary>
		/// Administrator User Interface Treeview node representing a
		/// Definition.
		/// </summary>
		/// <param name="data">MultiTerm termbase database</param>
		public DefinitionNode( TermbaseData data ) : base(data)
		{
		}

		/// <summary>
		/// Overrides the DisplayName property for the node.
		/// </summary>
		public override string DisplayName
		{
			get
			{
				// The label comes from localized plugin resources, so it follows the UI language
				// rather than any termbase value.
				return PluginResources.AdministratorTreeView_Definition;
			}
		}
		public override void NotifyHandler(INodeHandler handler)
		{
			// Double dispatch: passing this typed node lets the handler pick the overload for
			// definition nodes.
			handler.HandleNode(this);
		}
	}
}
