using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Conditions
{
	/// <summary>
	/// The locks on a termbase's entries are broken from its node.
	/// </summary>
	internal class CanBreakLockedEntriesCondition : NodeSelectionCondition
	{
		protected override bool Applies(BaseNode node)
		{
			return node is TermbaseNode;
		}
	}
}
