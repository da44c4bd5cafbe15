/*
 * Shared base for the search-next and search-previous conditions. It subscribes to the termbase
 * service's search, index and termbase-list events and calls UpdateValue on each of them, leaving
 * GetValue to the subclasses. Most handlers refresh unconditionally, while the closed and finished
 * handlers filter by pass number.
 */
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
	/// <summary>
	/// The class is abstract because it supplies only the event wiring; SearchNextCondition and
	/// SearchPreviousCondition each add their own GetValue.
	/// </summary>
	public abstract class SearchDirectionCondition : AbstractServiceContextAwareCondition
	{
		private ITermbaseService _TermbaseService;

		protected override void OnServiceContextChanged()
		{
			_TermbaseService = ServiceContext.GetService<ITermbaseService>();
			_TermbaseService.IndicesChanged += _TermbaseService_IndicesChanged;
			_TermbaseService.SearchFinished += _TermbaseService_SearchFinished;
			_TermbaseService.SearchModeChanged += _TermbaseService_SearchModeChanged;
			_TermbaseService.SearchOrderChanged += _TermbaseService_SearchOrderChanged;
			_TermbaseService.SearchTermChanged += _TermbaseService_SearchTermChanged;
			_TermbaseService.TermbaseClosed += _TermbaseService_TermbaseClosed;
			_TermbaseService.TermbaseListChanged += _TermbaseService_TermbaseListChanged;
			_TermbaseService.TermbaseSearchEnabled += _TermbaseService_TermbaseSearchEnabled;
		}

		private void _TermbaseService_TermbaseSearchEnabled(TermbaseStatus termbase, bool enabled)
		{
			UpdateValue();
		}

		private void _TermbaseService_TermbaseListChanged(System.Collections.Generic.List<TermbaseStatus> termbases)
		{
			UpdateValue();
		}

		private void _TermbaseService_TermbaseClosed(TermbaseStatus termbase, int pass)
		{
			// Closing a termbase triggers a refresh on every pass except 1.
			if (1 == pass)
				return;

			UpdateValue();
		}

		private void _TermbaseService_SearchTermChanged(string term)
		{
			UpdateValue();
		}

		private void _TermbaseService_SearchOrderChanged(tSearchOrder order)
		{
			UpdateValue();
		}

		private void _TermbaseService_SearchModeChanged(tSearchMode mode)
		{
			UpdateValue();
		}

		/// <summary>
		/// Unlike TermbaseClosed, this handler refreshes only on pass 1, so other passes cause no
		/// recheck.
		/// </summary>
		private void _TermbaseService_SearchFinished(System.Collections.Generic.List<ITermHit> hits, int pass)
		{
			// The post search event has fired, we now know the results of the search - lets check to see if the condition is still valid
			if (pass == 1)
				UpdateValue();
		}

		private void _TermbaseService_IndicesChanged(IIndex source, IIndex target)
		{
			UpdateValue();
		}
	}
}
