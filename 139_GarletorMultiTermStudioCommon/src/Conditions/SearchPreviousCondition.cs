/*
 * Enables searching backward when the termbase service's CanSearchPrevious is true, relying on the
 * base class's event subscriptions for refreshes.
 */
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
	public class SearchPreviousCondition : SearchDirectionCondition
	{
		#region Overrides of AbstractCondition

		protected override bool GetValue()
		{
			return ServiceContext.GetService<ITermbaseService>().CanSearchPrevious;
		}

		#endregion
	}
}
