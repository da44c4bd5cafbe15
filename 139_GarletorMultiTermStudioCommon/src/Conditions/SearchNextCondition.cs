/*
 * Enables searching forward when the termbase service's CanSearchNext is true, relying on the base
 * class's subscriptions for refreshes.
 */
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
	public class SearchNextCondition : SearchDirectionCondition
	{
		#region Overrides of AbstractCondition

		protected override bool GetValue()
		{
			return ServiceContext.GetService<ITermbaseService>().CanSearchNext;
		}

		#endregion
	}
}
