/*
 * Reports the term service's NextTermExists flag. It refreshes after every term activation,
 * whatever the pass, and after the term history is cleared.
 */
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
	public class NextTermCondition : AbstractServiceContextAwareCondition
	{
		private ITermService _TermService;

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
		/// Reads the service from ServiceContext on each call instead of using the field, so the
		/// result follows whichever service the current context holds.
		/// </summary>
		protected override bool GetValue()
		{
			// check - the term has a "next" term
			return ServiceContext.GetService<ITermService>().NextTermExists;
		}
	}
}
