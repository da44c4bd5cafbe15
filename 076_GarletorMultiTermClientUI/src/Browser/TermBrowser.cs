/*
 * Abstract base for a browse list of terms that tracks the active termbase and term and keeps a
 * BrowseCalculator filling a BrowseListControl. The constructor points the calculator's Display at
 * the list, and setting the termbase or term passes it on to the calculator. Subclasses supply
 * Refresh, event wiring, window requests and right-click handling, and they route termbase, term,
 * index and edit notifications into the protected handlers. Several handlers take a pass number
 * and act on only one pass. Previous and next navigation either moves the list selection or, with
 * filter highlighting on, fetches batches until a term matches the filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.TermAccess.DataContainers;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.UI.Interfaces;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Core.Utilities;
using Garletor.MultiTerm.Core.Common.Utilities;

namespace Garletor.MultiTerm.Client.UI.Browser
{
    public abstract class TermBrowser : ITermBrowser, ITermControl
    {
        public event TermSelectedHandler TermSelected;
        public event TitleChangedHandler TitleChanged;
        public event TermbaseChangedHandler TermbaseChanged;

        public IContextMenu ContextMenu
        {
            set { _ContextMenu = value; }
            get { return _ContextMenu; }
        }

        public BrowseListControl List
        {
            get { return _List; }
        }

        public TermbaseStatus ActiveTermbase
        {
            get { return _ActiveTermbase; }
            // Passes the value to the field and the calculator first, sets the list font from the
            // source locale only for a non-null termbase, then raises TermbaseChanged even when
            // the value is null.
            set
            {
                SetActiveTermbase(value);
                if (null != _ActiveTermbase)
                {
                    _List.SetFont(CultureUtilities.FallbackFont(ActiveTermbase.Source.Locale));
                }
                if (null != TermbaseChanged)
                    TermbaseChanged(value);
            }
    }

        public ITermHit ActiveTerm
        {
            set
            {
                // For interface types `!=` compares references, and a null value always counts as
                // a change, so assigning null always reaches ShowTerm while a termbase is active.
                bool changed = null == value || value != _ActiveTerm;
                _ActiveTerm = value;
                // With no active termbase the term is stored but the list is not moved to it.
                if (null != _ActiveTermbase 
                    && changed)
                {
                    _Calculator.ShowTerm(value);
                }
            }
            get
            {
                return _ActiveTerm;
            }
        }

        public void Activate()
        {
            // The flag makes AddEventHandlers run only on the first Activate call, while Refresh
            // runs on every call.
            if (!_EventHandlersInitialised)
            {
                AddEventHandlers();
                _EventHandlersInitialised = true;
            }
            Refresh();
        }

        public abstract void Refresh();
        public abstract void Refresh(bool fullRefresh);
        public abstract bool EditorActive { get; set; }

        protected Core.Common.DataContainers.TermbaseStatus _ActiveTermbase = null;
        protected ITermHit _ActiveTerm = null;
        protected BrowseListControl _List = null; //the list showing all our terms, in the correct order
        protected BrowseCalculator _Calculator = null; //fills the list with terms
        protected Desktop.Platform.CommandBars.IContextMenu _ContextMenu = null; //shortcut menu for right-clicks on the list
        /// <summary>
        /// Set only around the full refresh in IndicesChanged, and also cleared by EditSave.
        /// </summary>
        protected bool _NewLanguage = false; // probably new language
        private bool _EventHandlersInitialised = false;
        /// <summary>
        /// While true, TermActivated ignores incoming term activations.
        /// </summary>
        protected bool _InternalChange = false;

        protected TermBrowser()
        {
            _Calculator = new BrowseCalculator();
            // The list is built before the calculator's Display is set, so the calculator has a
            // target to fill from the start.
            _List = new BrowseListControl(this);
            _Calculator.Display = _List;
        }

        protected abstract void AddEventHandlers();
        protected abstract void OpenWindowRequest(ITermHit term, bool newWindow);
        protected abstract void RightClick(ITermHit hit);

        /// <summary>
        /// Unlike the ActiveTermbase setter, this changes no font and raises no TermbaseChanged
        /// event.
        /// </summary>
        protected void SetActiveTermbase(TermbaseStatus activeTermbase)
        {
            _ActiveTermbase = activeTermbase;
            _Calculator.Termbase = _ActiveTermbase;
        }

        protected virtual void FireTermSelectedEvent(ITermHit term)
        {
            if (TermSelected != null)
                TermSelected(term);
        }

        protected virtual void FireTitleChangedEvent(string title)
        {
            if (TitleChanged != null)
                TitleChanged(title);
        }

        protected void SetRightToLeft()
        {
            // Needs a non-null ActiveTermbase, since it reads its Source.
            bool rightToLeft = TermUtilities.IndexIsRightToLeft(ActiveTermbase.Source);
            _List.SetRightToLeft(rightToLeft);
        }

        protected void SlowTermbaseChanged(bool slow)
        {
            _List.DelayedQuicksearch = slow;
        }

        protected virtual void IndicesChanged(IIndex source, IIndex target)
        {
            // Returns without changing anything when the connection check fails.
            if (!TermbaseUtilities.CheckTermbaseConnection(_ActiveTermbase, true))
                return;

            // The flag stays true only while Refresh(true) runs, so the subclass refresh can see
            // that the index language changed.
            _NewLanguage = true;
            _Calculator.IndexLabel = source.Label;
            _List.SetFont(CultureUtilities.FallbackFont(source.Locale));
            Refresh(true);
            _NewLanguage = false;
        }

        protected void TermbaseActivated(TermbaseStatus termbase)
        {
            // Goes through the property so the font update and TermbaseChanged event happen, but
            // the term is cleared on the field, so the calculator is not asked to show it.
            ActiveTermbase = termbase;
            _ActiveTerm = null;
            _List.Reset();
            Refresh();

            // Selects the first entry when the refresh filled the list; an empty list with a real
            // termbase leads to a window request with a null term and newWindow false.
            if (_List.Items.Count > 0) 
                _List.theList.SelectedIndex = 0;
            else
            {
                if (termbase != null)
                    OpenWindowRequest(null, false);
            }
        }

        protected void TermbaseClosed(TermbaseStatus termbase, int pass)
        {
            // Acts on every pass except pass 2.
            if (pass == 2)
                return;

            ActiveTermbase = null;
            _List.theList.Items.Clear();
            Refresh();
        }

        protected void TermActivated(ITermHit term, int pass)
        {
            // Terms from other termbases, and any call while no termbase is active, are ignored;
            // only pass 1 is handled.
            if (term == null || _ActiveTermbase == null || term.Termbase != _ActiveTermbase.Id)
                return;

            if (pass != 1)
                return;

            if (!_InternalChange)
            {
                ActiveTerm = term;
                Refresh();
            }
        }

        protected void EditSave(int pass)
        {
            // Acts on every pass except pass 1.
            if (pass == 1)
                return;

            if (_List.theList.SelectedItem != null)
            {
                // The selected entry must be a ComplexListItem whose "term" feature is an
                // IFilteredHitTerm, or the casts throw; its filter state is re-evaluated before
                // the full refresh.
                var complexListItem = (ComplexListItem)_List.theList.SelectedItem;
                var filteredTerm = (IFilteredHitTerm)complexListItem.Features["term"];
                filteredTerm.EvaluateFilter(ActiveTermbase.Information, ActiveTermbase.Filter);
            }

            Refresh(true); //That's how much impact a simple edit can have
            _NewLanguage = false; // clear the new language flag
        }

        protected void EditDelete(int pass)
        {
            // Acts only on pass 2.
            if (pass != 2)
                return;

            IFilteredHitTerm anchorTerm = null;

            if (_List.theList.SelectedItem != null)
            {
                int deletedIndex = _List.theList.SelectedIndex;

                // The anchor is the neighbour of the deleted entry: with 5 items and index 2
                // selected it is index 3; with index 4 selected it is index 3; with a single item
                // it stays index 0.
                int lookupIndex = deletedIndex;
                if ((lookupIndex + 1) < _List.Items.Count)
                    lookupIndex++;
                else if (lookupIndex > 0)
                    lookupIndex--;
                anchorTerm = (((ComplexListItem)_List.theList.Items[lookupIndex]).Features["term"]) as IFilteredHitTerm;
            }

            // With no selection the anchor is null when passed to ShowTerm after the list reset.
            _List.Reset();
            _Calculator.ShowTerm(anchorTerm, true);
        }

        protected void PreviousEntry(bool useFilter)
        {
            // ValidItemSelected may select the first entry as a side effect.
            if (!ValidItemSelected() || !ActiveTermbase.ConnectionAlive)
                return;

            if (useFilter && ActiveTermbase.FilterHighlight)
            {
                IFilteredHitTerm newTerm = null, anchorTerm = (ActiveTerm == null ? null : new FilteredHitTerm(ActiveTerm));
                while (newTerm == null)
                {
                    // Each batch comes from before the anchor and is scanned from its end back,
                    // skipping the anchor itself and terms that fail the filter; an empty batch
                    // ends the search with no move.
                    List<IFilteredHitTerm> terms = _Calculator.GetPreviousTerms(anchorTerm);
                    if (terms.Count == 0)
                        return;
                    for (int i = terms.Count - 1; i >= 0; i--)
                    {
                        if (!terms[i].Equals(anchorTerm) && terms[i].MatchesFilter)
                        {
                            newTerm = terms[i];
                            break;
                        }
                    }
                    // With no match in the batch, the next fetch starts from its earliest term.
                    if (terms.Count > 0 && newTerm == null) 
                        anchorTerm = terms[0];
                }
                _Calculator.ShowTerm(newTerm, false);
            }
            else
            {
                // At the top row, one more term is fetched upward when UpEnabled; elsewhere the
                // selection just moves up one.
                if (_List.theList.SelectedIndex == 0)
                {
                    if (_List.UpEnabled)
                        _Calculator.GoUp(1);
                }
                else
                    _List.theList.SelectedIndex--;
            }
        }

        protected void NextEntry(bool useFilter)
        {
            if (!ValidItemSelected() || !ActiveTermbase.ConnectionAlive)
                return;

            if (useFilter && ActiveTermbase.FilterHighlight)
            {
                IFilteredHitTerm newTerm = null, anchorTerm = (ActiveTerm == null ? null : new FilteredHitTerm(ActiveTerm));
                while (newTerm == null)
                {
                    // Scanned from the start, skipping the anchor and non-matching terms; with no
                    // match the batch's last term becomes the next anchor.
                    List<IFilteredHitTerm> terms = _Calculator.GetNextTerms(anchorTerm, -1);
                    if (terms.Count == 0)
                        return;
                    for (int i = 0; i < terms.Count; i++)
                    {
                        if (!terms[i].Equals(anchorTerm) && terms[i].MatchesFilter)
                        {
                            newTerm = terms[i];
                            break;
                        }
                    }
                    if (terms.Count > 0 && newTerm == null) 
                        anchorTerm = terms[terms.Count - 1];
                }
                _Calculator.ShowTerm(newTerm, true);
            }
            else
            {
                // At the last row, one more term is fetched downward when DownEnabled; elsewhere
                // the selection moves down one.
                if (_List.theList.SelectedIndex == _List.Items.Count - 1)
                {
                    // open query for direction down
                    if (_List.DownEnabled)
                        _Calculator.GoDown(1);
                }
                else
                    _List.theList.SelectedIndex++;
            }
        }

        /// <summary>
        /// Returns false for an empty list; otherwise it forces a selection at index 0 when none
        /// exists, so callers can rely on SelectedIndex being valid.
        /// </summary>
        private bool ValidItemSelected()
        {
            if (_List.theList.Items.Count == 0)
                return false;

            if (_List.theList.SelectedIndex == -1)
                _List.theList.SelectedIndex = 0;

            return true;
        }
    }
}
