/*
 * A term browser for the editor that links the base browser's list to the shared MultiTerm
 * services. It subscribes to termbase, term and catalogue events and answers them by refreshing
 * the list, resetting the active filter or updating the title. Refresh checks the termbase
 * connection first. It then asks _Calculator to show either the active entry's term in the source
 * index, after a language change, or the current active term. Right-click and window requests from
 * the list are passed on to TermService, and the context menu is rebuilt on each right-click.
 */
using Garletor.MultiTerm.Client.TermAccess.DataContainers;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.UI.Browser;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.TMO.Interop;
using System;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Editor.ViewPartComponents
{
    class EditorTermBrowser : TermBrowser
    {
        #region Properties 

		/// <summary>
		/// State is read from and written to TermService, so it is not kept on this browser.
		/// </summary>
		public override bool EditorActive
		{
			get { return MultiTermServices.TermService.EditorActive; }
			set { MultiTermServices.TermService.EditorActive = value; }
		}
		#endregion

        /// <summary>
        /// A non-null hit first asks TermService to open that term's window. The menu is then
        /// cleared and rebuilt, so the quicksearch item always matches the list's current mode.
        /// </summary>
        protected override void RightClick(ITermHit hit)
        {
            if (hit != null)
            {
                MultiTermServices.TermService.RequestOpenTermWindow(hit, false, true);
            }

            if (_ContextMenu != null)
            {
                _ContextMenu.Clear();

                // Only one of the two quicksearch actions is added, the one that toggles away from
                // the current state.
                if (_List.DelayedQuicksearch)
                {
                    _ContextMenu.Add("MultiTerm.Studio.DelayedQuicksearchDisableAction");
                }
                else
                {
                    _ContextMenu.Add("MultiTerm.Studio.DelayedQuicksearchEnableAction");  
                }

                _ContextMenu.Add("MultiTerm.EditStartAction");
                _ContextMenu.Add("MultiTerm.EditAddCopyAction");
                _ContextMenu.Add("MultiTerm.EditDeleteAction");

                _ContextMenu.Show();
            }
        }

        #region Event handlers

        /// <summary>
        /// List control events and service events are both routed back into this class, mostly
        /// ending in Refresh or a TermService request.
        /// </summary>
        protected override void AddEventHandlers()
        {
            MultiTermServices.TermbaseService.TermbaseActivated += new TermbaseActivatedHandler(TermbaseActivated);
            MultiTermServices.TermbaseService.TermbaseClosed += new TermbaseClosedHandler(TermbaseClosed);
            MultiTermServices.TermbaseService.IndicesChanged += new IndicesChangedHandler(IndicesChanged);
            MultiTermServices.TermbaseService.SlowTermbaseChanged += new SlowTermbaseChangedHandler(SlowTermbaseChanged);
            MultiTermServices.TermbaseService.NextEntry += new NextEntryHandler(NextEntry);
            MultiTermServices.TermbaseService.PreviousEntry += new PreviousEntryHandler(PreviousEntry);
            MultiTermServices.TermbaseService.FilterChanged += new FilterChangedHandler(FilterChanged);
            MultiTermServices.TermbaseService.FilterModeChanged += new FilterModeChangedHandler(FilterModeChanged);
            MultiTermServices.TermService.TermActivated += new TermActivatedHandler(TermActivated);
            MultiTermServices.TermService.EditSave += new EditSaveHandler(EditSave);
            MultiTermServices.TermService.EditDelete += new EditDeleteHandler(EditDelete);
            MultiTermServices.CatalogueService.ObjectChanged += new ObjectChangedHandler(CatalogueService_ObjectChanged);
            
            _List.RightClick += new Garletor.MultiTerm.Client.UI.Browser.BrowseListControl.RightClickHandler(RightClick);
            _List.OpenWindowRequest += new Garletor.MultiTerm.Client.UI.Browser.BrowseListControl.OpenWindowRequestHandler(OpenWindowRequest);
            _List.CloseWindowRequest += new Garletor.MultiTerm.Client.UI.Browser.BrowseListControl.CloseWindowRequestHandler(CloseWindowRequest);
        }

        void CatalogueService_ObjectChanged(tCatalogueObjectType type, TermbaseStatus termbase, string name)
        {
            // Events with no termbase, or arriving while no termbase is active, are ignored. Only
            // filter changes to the active termbase are acted on.
            if (termbase == null || _ActiveTermbase == null)
            {
                return;
            }
            
            if (type == tCatalogueObjectType.cotFilter)
            {
                // If the active termbase got a filter update we need to handle this.
                if (termbase.Id == _ActiveTermbase.Id)
                {
                    // A null filter on the changed termbase means the filter was deselected, so
                    // the service filter is cleared as well.
                    if (termbase.Filter == null)
                    {
                        // Filter has been deselected, so remove it here too.
                        MultiTermServices.TermbaseService.SetFilter(null);
                    }
                    else
                    {
                        // Check if the filter is the active filter
                        if (_ActiveTermbase.Filter.Name != name)
                        {
                            return;
                        }

                        // The definition is looked up again by name so SetFilter gets the updated
                        // instance, and the first match wins. If nothing matches, the filter stays
                        // as it is, but the list is still refreshed.
                        foreach (IFilterDefinition filter in _ActiveTermbase.Termbase.FilterDefinitions)
                        {
                            if (filter.Name == name)
                            {
                                MultiTermServices.TermbaseService.SetFilter(filter);
                                break;
                            }
                        }
                    }

                    Refresh();
                }
            } 
        }




        
        /// <summary>
        /// The highlight flag is not read here; any mode change forces a full refresh.
        /// </summary>
        private void FilterModeChanged(bool highlightMatches)
        {
            Refresh(true);
        }

        /// <summary>
        /// After the full refresh the title shows the filter's name, or null when no filter is set.
        /// </summary>
        void FilterChanged(IFilterDefinition filter)
        {
            Refresh(true);

            if (ActiveTermbase.Filter == null)
            {
                FireTitleChangedEvent(null);
            }
            else
            {
                FireTitleChangedEvent(ActiveTermbase.Filter.Name);
            }
        }

        #endregion

        #region Data source methods

        /// <summary>
        /// The method stops silently when there is no active termbase or the connection check
        /// fails.
        /// </summary>
        public override void Refresh(bool fullRefresh)
        {
            if (ActiveTermbase == null)
            {
                return;
            }

            if (!TermbaseUtilities.CheckTermbaseConnection(ActiveTermbase, true))
            {
                return;
            }

            //Reverse the direction if necessary
            SetRightToLeft();

            // The calculator is re-initialised for the termbase on every refresh before any term
            // is shown.
            _Calculator.InitialiseForTermbase(ActiveTermbase);
            IFilteredHitTerm term = null;

            // Click on a new language?
            if (_NewLanguage && MultiTermServices.TermService.ActiveEntry != null)
            {
                // After a language change, the active entry's term in the source index is shown,
                // and ActiveTerm is not consulted.
                string activeTerm = TermUtilities.TermForIndex(ActiveTermbase.Source.Label, MultiTermServices.TermService.ActiveEntry);
                
                // _InternalChange is true only while ShowTerm runs and is reset straight after.
                _InternalChange = true;

                _Calculator.ShowTerm(activeTerm, fullRefresh);

                _InternalChange = false;

                return;
            }

            // With no active term, null is passed to ShowTerm.
            if (ActiveTerm != null)
            {
                term = new FilteredHitTerm(ActiveTerm);
            }

            _InternalChange = true;
            
            _Calculator.ShowTerm(term, fullRefresh);

            _InternalChange = false;
        }

        /// <summary>
        /// The parameterless overload always does a partial, non-full refresh.
        /// </summary>
        public override void Refresh()
        {
            Refresh(false);
        }

        #endregion

        #region Term events

        protected override void OpenWindowRequest(ITermHit term, Boolean newWindow)
        {
            // If the connection check fails, the window is still requested, but with a null term
            // instead of the hit.
            if (!TermbaseUtilities.CheckTermbaseConnection(_ActiveTermbase, true))
            {
                MultiTermServices.TermService.RequestOpenTermWindow(null, newWindow);
            }
            else
            {
                MultiTermServices.TermService.RequestOpenTermWindow(term, newWindow);
            }
        }

        protected void CloseWindowRequest()
        {
            MultiTermServices.TermService.RequestCloseTermWindow();
        }

        #endregion
        protected override void IndicesChanged(IIndex source, IIndex target)
        {
            // The list direction follows the new source index before the base class handles the
            // change.
            _List.RightToLeft = TermUtilities.IndexIsRightToLeft(source) ? RightToLeft.Yes : RightToLeft.No;
            base.IndicesChanged(source, target);
        }
    }
}
