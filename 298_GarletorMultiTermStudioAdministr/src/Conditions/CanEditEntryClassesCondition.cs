using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Conditions
{
	/// <summary>
	/// A termbase's entry classes are edited from its node.
	/// </summary>
	internal class CanEditEntryClassesCondition : NodeSelectionCondition
	{
		protected override bool Applies(BaseNode node)
		{
			return node is TermbaseNode;
		}
	}
}
