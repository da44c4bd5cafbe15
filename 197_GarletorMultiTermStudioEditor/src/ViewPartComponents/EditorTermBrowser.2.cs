/*
 * Provides the editor host's term browser list. It subscribes to termbase, term and catalogue
 * service events and redraws its hit list through the shared calculator when indices, filters or
 * the active term change. Right-clicking a hit asks the term service to open that entry, then
 * rebuilds and shows the context menu. Refresh runs only when there is an active, connected
 * termbase. The EditorActive flag is kept on the shared term service rather than on the control.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.UI.Browser;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.ViewPartComponents
{
	internal class EditorTermBrowser : TermBrowser
	{
        #region Implementation

        #region Properties

		public override bool EditorActive
		{
			get => MultiTermServices.TermService.EditorActive;
			set => MultiTermServices.TermService.EditorActive = value;
		}

		#endregion // Properties

		#region Event Handling

		/// <summary>
		/// The hit can be null, for example when the click lands on an empty area. In that case no
		/// window is requested, but the context menu is still rebuilt and shown.
		/// </summary>
		protected override void RightClick(ITermHit hit)
		{
			if (hit != null)
				MultiTermServices.TermService.RequestOpenTermWindow(hit, false, true);

			if (_ContextMenu != null)
			{
				// Clear menu
				_ContextMenu.Clear();

				// Fill menu
				if (_List.DelayedQuicksearch)
					_ContextMenu.Add("MultiTerm.Studio.DelayedQuicksearchDisableAction");
				else
					_ContextMenu.Add("MultiTerm.Studio.DelayedQuicksearchEnableAction");

				_ContextMenu.Add("MultiTerm.EditStartAction");
				_ContextMenu.Add("MultiTerm.EditAddCopyAction");
				_ContextMenu.Add("MultiTerm.EditDeleteAction");

				_ContextMenu.Show();
			}
		}

		#endregion // Event Handling

		#region Private Methods

		/// <summary>
		/// Indices, filter, filter-mode and catalogue events go to this class's own handlers. The
		/// remaining termbase and term events go straight to the base implementations.
		/// </summary>
		protected override void AddEventHandlers()
		{
			// Activate all the control's event handlers, which communicate with the host via
			// the shared globals interface object
			//
			MultiTermServices.TermbaseService.TermbaseActivated	+= base.TermbaseActivated;
			MultiTermServices.TermbaseService.TermbaseClosed += base.TermbaseClosed;
			MultiTermServices.TermbaseService.IndicesChanged += IndicesChanged;
			MultiTermServices.TermbaseService.SlowTermbaseChanged += base.SlowTermbaseChanged;
			MultiTermServices.TermbaseService.NextEntry += base.NextEntry;
			MultiTermServices.TermbaseService.PreviousEntry += base.PreviousEntry;
			MultiTermServices.TermbaseService.FilterChanged	+= FilterChanged;
			MultiTermServices.TermbaseService.FilterModeChanged += FilterModeChanged;
			MultiTermServices.TermService.TermActivated	+= base.TermActivated;
			MultiTermServices.TermService.EditSave += base.EditSave;
			MultiTermServices.TermService.EditDelete += base.EditDelete;
			MultiTermServices.CatalogueService.ObjectChanged += CatalogueService_ObjectChanged;

			_List.RightClick	+= RightClick;
			_List.OpenWindowRequest	+= OpenWindowRequest;
			_List.CloseWindowRequest+= CloseWindowRequest;
		}

		private void CatalogueService_ObjectChanged(
			tCatalogueObjectType type,
			Core.Common.DataContainers.TermbaseStatus termbase,
			string name)
		{
			// A change can only be matched against the displayed termbase when both sides exist,
			// so the handler returns early otherwise.
			if (termbase == null || _ActiveTermbase == null)
				return;

			// Only filter definitions that belong to the termbase now shown are relevant. Other
			// object types and other termbases are ignored.
			if (type == tCatalogueObjectType.gtcotFilter &&
			    termbase.Id == _ActiveTermbase.Id)
			{
				// When editing the displayed filter...
				// No filter assigned
				if (termbase.Filter == null)
				{
					MultiTermServices.TermbaseService.SetFilter(null);
				}
				else
				{
					// The handler only reacts when the edited filter is the one currently applied.
					// It then looks the definition up again by name, so the edited version is the
					// one set. If no definition has that name, no filter is set, but the list is
					// still refreshed.
					if (_ActiveTermbase.Filter.Name != name)
						return;

					ITermbase tbase = _ActiveTermbase.Termbase;
					foreach (IFilterDefinition filter in tbase.FilterDefinitions)
					{
						if (filter.Name != name)
							continue;

						MultiTermServices.TermbaseService.SetFilter(filter);
						break;
					}
				}

				Refresh();
			}
		}

		private void FilterModeChanged(bool highlightMatches)
		{
			Refresh(true);
		}

		private void FilterChanged(IFilterDefinition filter)
		{
			// The full refresh happens before the title event, so listeners receive the filter
			// name, or null when the filter is cleared, after the list is redrawn.
			Refresh(true);

			if (ActiveTermbase.Filter == null)
				FireTitleChangedEvent(null);
			else
				FireTitleChangedEvent(ActiveTermbase.Filter.Name);
		}

		public override void Refresh(bool fullRefresh)
		{
			if (ActiveTermbase == null)
				return;

			// Check connection
			if (!TermbaseUtilities.CheckTermbaseConnection(ActiveTermbase, true))
				return;

			// Make sure the control is RTL as appropriate
			SetRightToLeft();

			// Update the queryset
			_Calculator.InitialiseForTermbase(ActiveTermbase);

			IFilteredHitTerm term = null;

			// After a source-language change, the active entry's term in the new source index is
			// shown instead of ActiveTerm. The method returns early, so the ActiveTerm path below
			// is skipped.
			if (_NewLanguage && MultiTermServices.TermService.ActiveEntry != null)
			{
				// If the source language has just changed, we need to calculate the
				// source term that corresponds with the active entry and display that
				string sourceTerm = TermUtilities.TermForIndex(ActiveTermbase.Source.Label,
					MultiTermServices.TermService.ActiveEntry);

				// _InternalChange is true only while the calculator is showing the term.
				_InternalChange = true;
				_Calculator.ShowTerm(sourceTerm, fullRefresh);

                _InternalChange = false;
                return;
			}
			
			// When there is no active term, ShowTerm receives null.
			if (ActiveTerm != null)
				term = new Client.TermAccess.DataContainers.FilteredHitTerm(ActiveTerm);

			// Set the term, if we have one
			_InternalChange = true;
            _Calculator.ShowTerm(term, fullRefresh);

			_InternalChange = false;
		}

		public override void Refresh()
		{
			// The parameterless overload always does a partial refresh.
			Refresh(false);
		}

        #endregion // Private Methods

        #region Protected methods

		protected override void OpenWindowRequest(ITermHit term, bool newWindow)
		{
			// Check we are connected
			if (!TermbaseUtilities.CheckTermbaseConnection(_ActiveTermbase, true))
			{
				MultiTermServices.TermService.RequestOpenTermWindow(null, newWindow);
				return;
			}

			MultiTermServices.TermService.RequestOpenTermWindow(term, newWindow);
		}

		protected void CloseWindowRequest()
		{
			MultiTermServices.TermService.RequestCloseTermWindow();
		}

		protected override void IndicesChanged(IIndex source, IIndex target)
		{
			// The list direction is set from the source index before the base handler processes
			// the new indices.
			_List.RightToLeft = TermUtilities.IndexIsRightToLeft(source) ? RightToLeft.Yes : RightToLeft.No;

            base.IndicesChanged(source, target);
        }

        #endregion // Protected methods

        #endregion // Implementation
    }
}
