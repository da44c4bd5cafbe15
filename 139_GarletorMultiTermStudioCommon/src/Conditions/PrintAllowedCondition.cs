/*
 * Allows printing when there is both an active term and an active termbase. It refreshes on editor
 * activation and on pass 2 of term activation. GetValue fetches both services from the context
 * again and does not look at editor state, so an editor event only causes a recheck.
 */
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.Exceptions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
	public class PrintAllowedCondition<TTerm> : AbstractServiceContextAwareCondition
		where TTerm : class, ITermHit
	{
		private ITermService _TermService;
		private ITermbaseService _TermbaseService;

		public PrintAllowedCondition()
		{
		}

		protected override void OnServiceContextChanged()
		{
			// Subscribe to the relevant events
			_TermbaseService = ServiceContext.GetService<ITermbaseService>();
			_TermService = ServiceContext.GetService<ITermService>();
			_TermService.TermActivated += _TermService_TermActivated;
			_TermService.EditorActivated += _TermService_EditorActivated;
		}

		private void _TermService_EditorActivated(bool activated)
		{
			UpdateValue();
		}

		private void _TermService_TermActivated(ITermHit term, int pass)
		{
			// Passes other than 2 are ignored, which matches how MergeAllowedCondition handles
			// term activation.
			if (2 != pass)
				return;

			UpdateValue();
		}

		private void _TermService_TermChanged()
		{
			UpdateValue();
		}

		/// <summary>
		/// If either the active term or the active termbase is null, the result is false.
		/// </summary>
		protected override bool GetValue()
		{
			_TermbaseService = ServiceContext.GetService<ITermbaseService>();
			_TermService = ServiceContext.GetService<ITermService>();
			// check - the term exists and there is an active termbase
			if (_TermService.ActiveTerm != null && _TermbaseService.ActiveTermbase != null)
				return true;

			return false;
		}
	}
}
