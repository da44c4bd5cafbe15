/*
 * Keeps a WinForms browse list filled with a window of terms read from a termbase through a
 * BufferedBrowser. Setting Termbase creates a new browser, or clears the list when the termbase is
 * null. Setting Display subscribes to the control's Up, Down, NeedMoreItems and QuickSearch
 * events, which lead to GoUp, GoDown, the more-items handler and ShowTerm. Every ShowTerm overload
 * ends in the IFilteredHitTerm version, which fetches terms around the target, rebuilds the list
 * and sets the scroll position and selection. Display must be set before the list is used, and
 * IndexLabel needs a termbase first. Each list item keeps its term under the "term" feature key,
 * which Selected and FirstVisible read back.
 */
using log4net;
using Garletor.MultiTerm.Client.TermAccess;
using Garletor.MultiTerm.Client.TermAccess.DataContainers;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.TMO.Interop;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Client.UI.Browser
{
    public class BrowseCalculator
    {
        #region Fields
        /// <summary>
        /// Stays null until the first non-null termbase is set, and is replaced with a fresh
        /// instance on each later change.
        /// </summary>
        private BufferedBrowser _Browser;
        private BrowseListControl _BrowseListControl;
        private TermbaseStatus _Termbase;
        #endregion

        #region Properties
        /// <summary>
        /// Set the browser termbase from which the browser will retrieve concepts from.
        /// </summary>
        public TermbaseStatus Termbase
        {
            set { InitialiseForTermbase(value); }
        }

        /// <summary>
        /// Set the browser termbase from which the browser will retrieve concepts from and specify a termbase.
        /// </summary>
        /// <param name="termbase"></param>
        public void InitialiseForTermbase(TermbaseStatus termbase)
        {
            // Setting the same termbase again does nothing, so the browser and its buffer are
            // kept.
            if (_Termbase != termbase)
            {
                _Termbase = termbase;
                if (_Termbase == null)
                {
                    // Clears the list and resets the buffer of the existing browser; _Browser
                    // itself is kept.
                    UpdateList(null);
                }
                else
                {
                    // A new browser is used so that no terms buffered from the previous termbase
                    // are reused.
                    _Browser = new BufferedBrowser();
                    _Browser.Termbase = _Termbase;
                }
            }
        }

        public BrowseListControl Display
        {
            set
            {
                _BrowseListControl = value;
                _BrowseListControl.Up += _BrowseListControl_Up;
                _BrowseListControl.Down += _BrowseListControl_Down;
                _BrowseListControl.NeedMoreItems += _BrowseListControl_NeedMoreItems;
                _BrowseListControl.QuickSearch += _BrowseListControl_QuickSearch;
            }
        }

        public string IndexLabel
        {
            // Goes straight to _Browser, so a non-null termbase must have been set first.
            set { _Browser.Index = value; }
        }

        public IFilteredHitTerm Selected
        {
            get
            {
                // Reads the selection from the inner list rather than from the control's
                // SelectedItem property.
                ComplexListItem item = (ComplexListItem)_BrowseListControl.theList.SelectedItem;
                if (item == null)
                {
                    return null;
                }
                return (IFilteredHitTerm)item.Features["term"];
            }
        }
        #endregion

        public void ShowTerm(string hit)
        {
            ShowTerm(hit, false);
        }

        /// <summary>
        /// Show the provided term at the top of the display.
        /// </summary>
        /// <param name="hit">The term to show.</param>
        /// <param name="fullRefresh">If true, the list will always be repopulated from the termbase even if the term hasn't changed.</param>
        public void ShowTerm(string hit, bool fullRefresh)
        {
            // Wraps raw text, such as a quick-search entry, so it can be browsed like a term hit.
            FilteredHitTerm term = new FilteredHitTerm(hit);
            ShowTerm(term, fullRefresh);
        }

        /// <summary>
        /// Show the provided term at the top of the display.
        /// </summary>
        /// <param name="term"></param>
        public void ShowTerm(TermAccess.Interfaces.ITermHit term)
        {
            ShowTerm(term, false);
        }

        /// <summary>
        /// Show the provided term at the top of the display.
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fullRefresh">If true, the list will always be repopulated from the termbase even if the term hasn't changed.</param>
        public void ShowTerm(TermAccess.Interfaces.ITermHit term, bool fullRefresh)
        {
            // A null term stays null, so the final overload browses from the start of the index.
            IFilteredHitTerm filteredHit = null;
            if (term != null)
            {
                filteredHit = new FilteredHitTerm(term);
            }
            ShowTerm(filteredHit, fullRefresh);
        }

        /// <summary>
        /// Show the provided term at the top of the display.
        /// </summary>
        /// <param name="hit"></param>
        /// <param name="fullRefresh">If true, the list will always be repopulated from the termbase even if the term hasn't changed.</param>
        public void ShowTerm(IFilteredHitTerm hit, bool fullRefresh)
        {
            if (_Termbase == null)
            {
                return;
            }
            // An unreadable source clears the list; the code below still runs, but UpdateList adds
            // nothing while the source is unreadable.
            if (!DoDisplayTerms())
            {
                UpdateList(null);
            }
            // Set up
            if (!fullRefresh)
            {
                // Without fullRefresh, asking again for the already selected term leaves the list
                // untouched.
                IFilteredHitTerm selected = _BrowseListControl.SelectedItem;
                if (hit != null && selected != null && hit.Equals(selected))
                {
                    return; // Same term selected, don't bother doing anything else.
                }
            }
            var theHit = hit;
            List<IFilteredHitTerm> prepend = new List<IFilteredHitTerm>(0);

            // Visible rows plus two spare rows. For example, a height of 160 with an item height
            // of 16 gives 12, so halfWindow is 6.
            int maxItems = _BrowseListControl.theList.Height / _BrowseListControl.theList.ItemHeight + 2;
            int halfWindow = DivideRoundingUp(maxItems, 2);

            // Prepare list of terms to display
            List<IFilteredHitTerm> append;
            // With no usable text, the first maxItems terms of the index are shown.
            if (hit == null || string.IsNullOrEmpty(hit.Text))
            {
                append = BrowseFreshTermList(maxItems);
            }
            else
            {
                int maxSize = halfWindow;
                // Fetches up to halfWindow terms going up from the hit.
                prepend = _Browser.Browse(hit, maxSize, MtBrowseDirection.mtBrowseDirectionUp);
                // If nothing is found above the hit, the code falls back to the start of the index
                // and targets its first term.
                if (prepend.Count == 0)
                {
                    append = BrowseFreshTermList(maxItems);
                    if (append.Count > 0)
                    {
                        theHit = append[0];
                    }
                }
                else
                {
                    // The last prepended term is the one nearest the hit; a negative next index
                    // means there is nothing below it.
                    theHit = prepend[prepend.Count - 1];
                    int start = _Browser.GetNextIndex(theHit);
                    // Room not used above is added to the request below. For example, with maxSize
                    // 6 and 4 terms above, surplus is 2 and 8 terms are requested below.
                    int surplus = maxSize - prepend.Count;
                    append = (start < 0) ? new List<IFilteredHitTerm>(0) : _Browser.BrowseDown(start, maxSize + surplus, 0);
                    if (append.Count > 0)
                    {
                        // Set the target index to the first of the downwards-terms.
                        theHit = append[0];
                    }
                    // When the upper half is full but the lower half is short, more terms are
                    // added on top. For example, 6 above and 2 below give a shortfall of 4, so up
                    // to 4 terms are inserted before prepend[0].
                    int shortfall = maxSize - append.Count;
                    if (surplus == 0 && shortfall > 0)
                    {
                        start = _Browser.GetPreviousIndex(prepend[0]);
                        if (start > -1)
                        {
                            prepend.InsertRange(0, _Browser.BrowseUp(start, shortfall, 0));
                        }
                    }
                }
            }
            // The list is ordered as the upward terms followed by the downward terms.
            var terms = new List<IFilteredHitTerm>();
            terms.AddRange(prepend);
            terms.AddRange(append);
            UpdateList(terms);

            // With maxItems 12, 10 rows are visible and halfWindow is 6. Three terms above give
            // top 0. Ten above and 2 below give 12 terms, so top is 12 - 10 = 2. Six above and 8
            // below give top 1, which leaves one spare row above the view.
            int topIndex;
            if (prepend.Count < halfWindow)
            {
                topIndex = 0;
            }
            else if (append.Count < halfWindow && terms.Count > maxItems - 2)
            {
                topIndex = terms.Count - (maxItems - 2);
            }
            else
            {
                topIndex = (terms.Count >= maxItems - 2) ? 1 : 0;
            }
            _BrowseListControl.theList.TopIndex = topIndex;

            // If the requested term is not in the list, and its index matches the termbase source
            // label or is empty, the nearest browsed term is selected through
            // SetListIndexAndOpenNewWindow instead.
            int index = TermIndex(terms, hit);
            if (-1 == index && hit != null)
            {
                if (_Termbase.Source.Label == hit.Index || string.IsNullOrEmpty(hit.Index))
                {
                    index = TermIndex(terms, theHit);
                    if (index >= 0 && _BrowseListControl.theList.Items.Count > 0)
                    {
                        _BrowseListControl.SetListIndexAndOpenNewWindow(index);
                        return;
                    }
                }
            }
            // Otherwise a found term is selected normally; if it is not found, the selection is
            // left as it is.
            if (index >= 0 && _BrowseListControl.theList.Items.Count > 0)
            {
                _BrowseListControl.theList.SelectedIndex = index;
            }
        }

        /// <summary>
        /// A maxItems of -1 means the control's MaxItems is used.
        /// </summary>
        public List<IFilteredHitTerm> GetNextTerms(IFilteredHitTerm startTerm, int maxItems = -1)
        {
            int items;
            if (maxItems == -1)
            {
                items = _BrowseListControl.MaxItems;
            }
            else
            {
                items = maxItems;
            }
            return _Browser.GetNextTerms(startTerm, items);
        }

        public List<IFilteredHitTerm> GetPreviousTerms(IFilteredHitTerm startTerm)
        {
            return _Browser.GetPreviousTerms(startTerm, _BrowseListControl.MaxItems);
        }

        /// <summary>
        /// Records the current top row in the browser, then fetches terms above the first list
        /// item. A negative start means the list is already at the beginning, and the selection is
        /// returned unchanged.
        /// </summary>
        public IFilteredHitTerm GoUp(int count)
        {
            // Set up
            _Browser.TopTermPosition = _BrowseListControl.theList.TopIndex;
            int maxItems = _BrowseListControl.theList.Items.Count;

            // Navigate
            IFilteredHitTerm top = FirstVisible(0);
            int start = _Browser.GetPreviousIndex(top);
            if (start < 0)
            {
                return Selected;
            }
            List<IFilteredHitTerm> terms = _Browser.BrowseUp(start, count, maxItems);

            // Insert terms up
            for (int i = terms.Count - 1; i >= 0; i--)
            {
                Insert(terms[i]);
            }

            return Selected;
        }

        /// <summary>
        /// Mirrors GoUp, but it reads the term at the last list position and appends the terms that
        /// follow it.
        /// </summary>
        public Garletor.MultiTerm.Client.TermAccess.Interfaces.IFilteredHitTerm GoDown(int count)
        {
            // Set up
            _Browser.TopTermPosition = _BrowseListControl.theList.TopIndex;
            int maxItems = _BrowseListControl.theList.Items.Count;

            // Navigate
            IFilteredHitTerm bottom = FirstVisible(maxItems - 1);
            int start = _Browser.GetNextIndex(bottom);
            if (start < 0)
            {
                return Selected;
            }
            List<IFilteredHitTerm> terms = _Browser.BrowseDown(start, count, maxItems);

            // Append terms down
            for (int i = 0; i < terms.Count; i++)
            {
                Append(terms[i]);
            }

            return Selected;
        }

        /// <summary>
        /// Goes up the specified count.
        /// </summary>
        /// <param name="count"></param>
        private void _BrowseListControl_Up(int count)
        {
            GoUp(count);
        }

        /// <summary>
        /// Goes down the specified count.
        /// </summary>
        /// <param name="count"></param>
        private void _BrowseListControl_Down(int count)
        {
            GoDown(count);
        }

        private void _BrowseListControl_QuickSearch(string term)
        {
            ShowTerm(term);
        }

        /// <summary>
        /// Always clears the items. A null or empty input also resets the browser buffer, and terms
        /// are added only when the source is readable.
        /// </summary>
        private void UpdateList(IList<IFilteredHitTerm> terms)
        {
            _BrowseListControl.Items.Clear();
            if (terms == null || terms.Count == 0)
            {
                _Browser.ResetBuffer();
            }
            else
            {
                if (!DoDisplayTerms())
                {
                    return;
                }
                // Populate list
                SetList(terms);
            }
        }

        /// <summary>
        /// Requests after - before terms starting at the current item count and appends them. If
        /// the list is still shorter than after, it fills the gap by browsing up from the first
        /// item. For example, before 10 and after 30 request 20 terms; if the list then holds 15,
        /// 15 more are sought above.
        /// </summary>
        private void _BrowseListControl_NeedMoreItems(int before, int after)
        {
            if (_Termbase == null)
            {
                return;
            }
            // Append following items
            int maxSize = after - before;
            List<IFilteredHitTerm> terms = _Browser.BrowseDown(_BrowseListControl.Items.Count, maxSize, 0);
            for (int i = 0; i < terms.Count; i++)
            {
                Append(terms[i]);
            }
            _Browser.BrowseUp(_BrowseListControl.Items.Count, 1, 0);

            // Prepend earlier items
            if (_BrowseListControl.Items.Count < after)
            {
                IFilteredHitTerm firstTerm = FirstVisible();
                maxSize = after - _BrowseListControl.Items.Count;
                terms = _Browser.Browse(firstTerm, maxSize, MtBrowseDirection.mtBrowseDirectionUp);
                for (int i = terms.Count - 1; i >= 0; i--)
                {
                    Insert(terms[i]);
                }
            }
        }

        #region Utilities

        /// <summary>
        /// Returns the term stored at the given item position. It returns null when the list is
        /// empty or a positive index is past the end.
        /// </summary>
        private IFilteredHitTerm FirstVisible(int anotherIndex = 0)
        {
            if (_BrowseListControl.Items.Count == 0)
            {
                return null;
            }
            if (anotherIndex > 0 && _BrowseListControl.Items.Count <= anotherIndex)
            {
                return null;
            }
            ComplexListItem item = (ComplexListItem)_BrowseListControl.Items[anotherIndex];
            return (IFilteredHitTerm)item.Features["term"];
        }

        /// <summary>
        /// Searches in three passes and returns the first hit. The first pass looks for an exact
        /// Equals match. The second looks for a case-insensitive prefix of ToString, so "sch"
        /// matches "School". The third handles a "text:id" compound whose second part equals the
        /// term's Id, matching on the same termbase, index, Id and first part. A term or text that
        /// is null always gives -1.
        /// </summary>
        private static int TermIndex(IList<IFilteredHitTerm> terms, IFilteredHitTerm term)
        {
            if (term == null || term.Text == null)
            {
                return -1; // Never find the NULL term.
            }

            for (int i = 0; i < terms.Count; i++)
            {
                if (term.Equals(terms[i]))
                {
                    return i;
                }
            }
            for (int i = 0; i < terms.Count; i++)
            {
                if (terms[i].ToString().ToLower().StartsWith(term.ToString().ToLower()))
                {
                    return i;
                }
            }

            // Special case when the term school is selected then this loop will
            // find the index of the term school because for compounds the main
            // form (called a in a:(a b c) is still a term school
            // so unwrap the compound so the value will be just 'school'.
            string[] parts = term.Text.Split(':');
            if (2 == parts.Length && term.Id.Equals(parts[1]))
            {
                for (int i = 0; i < terms.Count; i++)
                {
                    IFilteredHitTerm candidateTerm = terms[i];
                    if (term.Termbase.Equals(candidateTerm.Termbase)
                      && term.Index.Equals(candidateTerm.Index)
                      && term.Id.Equals(candidateTerm.Id)
                      && parts[0].Equals(candidateTerm.Text))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        private void Append(IFilteredHitTerm term)
        {
            AddToList(term, false);
        }

        private void Insert(IFilteredHitTerm term)
        {
            AddToList(term, true);
        }

        /// <summary>
        /// Add the provided term to the browser list.
        /// </summary>
        /// <param name="term">The term to add.</param>
        /// <param name="insertAtStart">If true, insert the term at the start of the list; otherwise insert at the end.</param>
        private void AddToList(IFilteredHitTerm term, bool insertAtStart)
        {
            // Nothing is added while there is no termbase or its source is unreadable.
            if (!DoDisplayTerms())
            {
                return;
            }
            ComplexListItem item = MakeListItem(term);
            if (insertAtStart)
            {
                _BrowseListControl.Items.Insert(0, item);
            }
            else
            {
                _BrowseListControl.Items.Add(item);
            }
        }

        /// <summary>
        /// The "term" key must match the key read by Selected and FirstVisible.
        /// </summary>
        private ComplexListItem MakeListItem(IFilteredHitTerm term)
        {
            var item = new ComplexListItem();
            item.Name = term.ToString();
            item.Features.Add("term", term);
            return item;
        }

        /// <summary>
        /// Does no readability check of its own; UpdateList checks before calling it.
        /// </summary>
        private void SetList(IList<IFilteredHitTerm> terms)
        {
            for (int i = 0; i < terms.Count; i++)
            {
                ComplexListItem item = MakeListItem(terms[i]);
                _BrowseListControl.Items.Add(item);
            }
        }

        private bool DoDisplayTerms()
        {
            return (_Termbase != null) && _Termbase.SourceIsReadable;
        }

        /// <summary>
        /// Integer division that rounds up when there is a remainder: 12/2 gives 6, and 13/2 gives
        /// 6 remainder 1, so the result is 7.
        /// </summary>
        private int DivideRoundingUp(int x, int y)
        {
            int remainder;
            int result = Math.DivRem(x, y, out remainder);
            if (remainder != 0)
            {
                return result + 1;
            }
            return result;
        }

        /// <summary>
        /// Browses from the very first term of the index, with no start term.
        /// </summary>
        private List<IFilteredHitTerm> BrowseFreshTermList(int maxItems)
        {
            return _Browser.Browse(null, maxItems, TMO.Interop.MtBrowseDirection.mtBrowseDirectionFirst);
        }

        #endregion
    }
}
