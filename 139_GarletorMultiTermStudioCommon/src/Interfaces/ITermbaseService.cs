/*
 * Describes the termbase service: search state and events, the active termbase, refresh status,
 * and layout, input model and index changes. Conditions subscribe to its events and then read
 * CanSearchNext, CanSearchPrevious, ActiveTermbase and IsRefreshing when they recompute.
 */
using System.Collections.Generic;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	public delegate void SearchOrderChangedHandler(tSearchOrder order);

	public delegate void SearchTermChangedHandler(string term);

	public delegate void SearchModeChangedHandler(tSearchMode mode);

	/// <summary>
	/// Handlers get the hit list together with a pass number; SearchDirectionCondition refreshes
	/// only on pass 1.
	/// </summary>
	public delegate void SearchFinishedHandler(List<ITermHit> hits, int pass);

	public delegate void TermbaseSearchEnabledHandler(TermbaseStatus termbase, bool enabled);

	public delegate void TermbaseListChangedHandler(List<TermbaseStatus> termbases);

	public delegate void TermbaseActivatedHandler(TermbaseStatus termbase);

	/// <summary>
	/// The Refreshing event passes the new refresh flag, but the conditions ignore it and read
	/// IsRefreshing instead.
	/// </summary>
	public delegate void RefreshActivatedHandler(bool refreshing);

	public delegate void LayoutChangedHandler(ILayoutDefinition layout);

	public delegate void InputModelChangedHandler(IInputModelDefinition inputModel);

	public interface ITermbaseService : IService
	{
		#region Events

		event SearchFinishedHandler SearchFinished;
		event SearchModeChangedHandler SearchModeChanged;
		event SearchOrderChangedHandler SearchOrderChanged;
		event SearchTermChangedHandler SearchTermChanged;
		event TermbaseClosedHandler TermbaseClosed;
		event TermbaseListChangedHandler TermbaseListChanged;
		event TermbaseSearchEnabledHandler TermbaseSearchEnabled;
		event TermbaseActivatedHandler TermbaseActivated;
		event RefreshActivatedHandler Refreshing;
		event LayoutChangedHandler LayoutChanged;
		event InputModelChangedHandler InputModelChanged;
		event IndicesChangedHandler IndicesChanged;

		#endregion

		#region Methods

		/// <summary>
		/// FireSearchFinished takes the same hit list and pass arguments as SearchFinishedHandler.
		/// </summary>
		void FireSearchFinished(List<ITermHit> hits, int pass);

		bool CanSearchNext { get; }
		bool CanSearchPrevious { get; }
		TermbaseStatus ActiveTermbase { get; }
		tSearchOrder SearchOrder { get; }
		/// <summary>
		/// While IsRefreshing is true, EditAllowedCondition and MergeAllowedCondition both return
		/// false.
		/// </summary>
		bool IsRefreshing { get; }

		#endregion
	}
}
