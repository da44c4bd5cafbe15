/*
 * Reports the term service's PreviousTermExists flag, mirroring NextTermCondition. It refreshes
 * after every term activation, on any pass, and after the term history is cleared.
 */
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
	public class PreviousTermCondition : AbstractServiceContextAwareCondition
	{
		private ITermService _TermService;

		#region Overrides of AbstractServiceContextAwareCondition

		protected override void OnServiceContextChanged()
		{
			// Subscribe to the relevant events
			_TermService = ServiceContext.GetService<ITermService>();

			_TermService.TermActivated += _TermService_TermActivated;
			_TermService.TermHistoryCleared += _TermService_TermHistoryCleared;
		}

		private void _TermService_TermHistoryCleared()
		{
			UpdateValue();
		}

		private void _TermService_TermActivated(ITermHit term, int pass)
		{
			UpdateValue();
		}

		/// <summary>
		/// Fetches the service from ServiceContext on each call rather than using the stored field,
		/// so the result follows the current context.
		/// </summary>
		protected override bool GetValue()
		{
			// check - the term has a "previous" term
			return ServiceContext.GetService<ITermService>().PreviousTermExists;
		}

		#endregion
	}
}
