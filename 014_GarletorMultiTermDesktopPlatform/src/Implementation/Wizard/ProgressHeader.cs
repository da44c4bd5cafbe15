/*
 * Maintains the view model behind a wizard's progress bar: one item per wizard page, built from an
 * ordered dictionary that maps each page name to whether that page is available. Available pages
 * get PageIndex values starting at 1 in dictionary order and unavailable pages get -1. Callers
 * first Initialize with the dictionary, call CalculateProgressHeaderItemsSize when the width
 * changes, SetCurrentPage and UpdateCurrentPageState as the wizard moves, and
 * AvailablePagesChanged when availability shifts. Handlers on the collection and on every item
 * refresh the completed-steps message whenever an item's IsValid changes; Dispose detaches them.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Garletor.MultiTerm.Desktop.Platform.MVVM;
using Garletor.MultiTerm.Desktop.Platform.Wizard;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Wizard
{
    public class ProgressHeader : ViewModelBase, IProgressHeader, IDisposable
    {
        /// <summary>
        /// Pixels of the given width left free before the spacing between pages is worked out.
        /// </summary>
        private const int WindowMargin = 60;
        /// <summary>
        /// Last width passed to the size calculation, reused when items are rebuilt after
        /// availability changes; while it is still 0 the rebuild skips resizing because the
        /// calculation ignores widths of 0 or less.
        /// </summary>
        private double _actualWidth;

        private Size _iconSize = new Size(18, 18);

        private ObservableCollection<IProgressHeaderItem> _progressHeaderItems;
        public ObservableCollection<IProgressHeaderItem> ProgressHeaderItems
        {
            get => _progressHeaderItems;
            set
            {
                if (_progressHeaderItems == value)
                    return;
                // Handlers move from the old collection to the new one, so only the current
                // collection's items refresh the completed-steps message.
                if (_progressHeaderItems != null)
                    RemoveEventhandlers(_progressHeaderItems);
                _progressHeaderItems = value;
                AddEventhandlers(_progressHeaderItems);
                RaisePropertyChanged(nameof(ProgressHeaderItems));
            }
        }

        public IProgressHeaderItem CurrentPage { get; set; }

        /// <summary>
        /// Counts only available pages, and gives 0 before any items exist.
        /// </summary>
        public int TotalAvailablePages => _progressHeaderItems?.Count(a => a.IsAvailable) ?? 0;

        public void Initialize(System.Collections.Specialized.IOrderedDictionary pages)
        {
            // A null dictionary leaves any existing items untouched.
            if (pages == null)
                return;
            InitializeProgressHeaderItems(pages);
        }

        /// <summary>
        /// Spreads the width left after the margin and the icons over the gaps between available
        /// pages. Example: width 460 with 4 available pages leaves 400, of which 72 goes to icons
        /// and 328 to lines, so each gap is 328 / 3 ≈ 109.33. First and last items get a line of
        /// half a gap (≈54.67) and text of half a gap plus one icon (≈72.67); all other items also
        /// get a line of ≈54.67 but text of a full gap plus an icon (≈127.33).
        /// </summary>
        public void CalculateProgressHeaderItemsSize(double actualWidth)
        {
            if (ProgressHeaderItems == null || actualWidth <= 0)
                return;

            _actualWidth = actualWidth;
            var availablePages = ProgressHeaderItems.Count(a => a.IsAvailable);
            var windowWithoutMargins = actualWidth - WindowMargin;
            var totalIconArea = _iconSize.Width * availablePages;
            var totalLineSpace = windowWithoutMargins - totalIconArea;
            var lineSize = totalLineSpace / (availablePages - 1);

            foreach (var item in ProgressHeaderItems)
            {
                if (item.IsFirstPage || item.IsLastPage)
                {
                    item.ItemLineWidth = lineSize - lineSize / 2;
                    item.ItemTextWidth = (lineSize - lineSize / 2) + _iconSize.Width;
                }
                else
                {
                    item.ItemLineWidth = lineSize / 2;
                    item.ItemTextWidth = lineSize + _iconSize.Width;
                }
            }
        }

        /// <summary>
        /// Updates the view if the availability of a page changes during wizard flow.
        /// If something has changed, update the view
        /// </summary>
        public void AvailablePagesChanged(System.Collections.Specialized.IOrderedDictionary pages)
        {
            // A different page count forces a rebuild; with equal counts, items and dictionary
            // entries are paired by position and a rebuild happens only if some pair disagrees on
            // availability.
            bool update = !(_progressHeaderItems.Count == pages.Count);

            if(!update)
            {
                int index = 0;
                // The counter advances inside the select, so each entry meets the item at the same
                // position, and Any stops at the first mismatch.
                update = (from System.Collections.DictionaryEntry page in pages
                          select new
                          {
                              page,
                              item = _progressHeaderItems[index++]
                          } into prime
                          where prime.item.IsAvailable != (bool)prime.page.Value
                          select prime
                          ).Any();
            }

            if (update)
                UpdateProgressHeaderItems(pages);
        }

        public string CompletedProgressStepsMessage
        {
            get
            {
                // The format receives the number of valid items first and the number of available
                // pages second; valid items are counted whether or not they are available.
                var start = StringResources.ProgressHeader_CompletedProgressStepsMessage;
                var valid = _progressHeaderItems?.Count(page => page.IsValid) ?? 0;

                return string.Format(start, valid, TotalAvailablePages);
            }
        }

        /// <summary>
        /// The index is a position in the collection, not a PageIndex. Out-of-range positions and
        /// unavailable pages are ignored and CurrentPage stays as it was; otherwise the pages up to
        /// the furthest visited one are marked visited.
        /// </summary>
        public void SetCurrentPage(int index)
        {
            if (ProgressHeaderItems == null || ProgressHeaderItems.Count == 0)
                return;
            if ((index < 0) || (index > ProgressHeaderItems.Count - 1))
                return;
            if (!ProgressHeaderItems[index].IsAvailable)
                return;

            CurrentPage = ProgressHeaderItems[index];
            UpdateVisitedPages();
        }


        /// <summary>
        /// Both of these need CurrentPage to be set, which Initialize does only when at least one
        /// page is available.
        /// </summary>
        public void VisitNextPage()
        {
            CurrentPage.NextIsVisited = true;
        }

        public void VisitPreviousPage()
        {
            CurrentPage.PreviousIsVisited = true;
        }

        /// <summary>
        /// Clears the current-page flag on every item before setting it on CurrentPage, so only
        /// that item keeps it; then records visit, validity and completion and refreshes the
        /// message.
        /// </summary>
        public void UpdateCurrentPageState(bool isValid, bool IsComplete)
        {
            foreach (var page in ProgressHeaderItems)
            {
                page.IsCurrentPage = false;
            }

            CurrentPage.IsCurrentPage = true;
            CurrentPage.IsVisited = true;
            CurrentPage.IsValid = isValid;
            CurrentPage.IsComplete = IsComplete;
           
            // Raising the property changed event will update the view
            RaisePropertyChanged(nameof(CompletedProgressStepsMessage));
        }

        /// <summary>
        /// Position of the first available item, falling back to 0 when none is available;
        /// SetCurrentPage then rejects that position and CurrentPage stays unset.
        /// </summary>
        private int FirstAvailableItemIndex
        {
            get
            {
                for (var i = 0; i < _progressHeaderItems.Count; i++)
                {
                    if (_progressHeaderItems[i].IsAvailable)
                        return i;
                }
                return 0;
            }
        }

        /// <summary>
        /// Scans from the end for the last visited available item and takes its PageIndex, or 0
        /// when none is found; the result never drops below the current page's PageIndex. Example:
        /// pages 1 and 2 visited and current page 3 gives 3.
        /// </summary>
        private int HighestPageIndexVisited
        {
            get
            {
                var indexOfLastVisited = _progressHeaderItems.Reverse().Where(item => item.IsVisited && item.IsAvailable)
                    .Select(item => item.PageIndex).FirstOrDefault();

                if (indexOfLastVisited < CurrentPage.PageIndex)
                    indexOfLastVisited = CurrentPage.PageIndex;

                return indexOfLastVisited;
            }
        }

        /// <summary>
        /// Reuses the existing items by position, adding or removing items so the count matches
        /// the dictionary.
        /// </summary>
        private void UpdateProgressHeaderItems(System.Collections.Specialized.IOrderedDictionary pages)
        {
            // The count of available entries becomes each item's TotalPages, so IsLastPage holds
            // for the highest PageIndex.
            int totalPages = pages.Cast<System.Collections.DictionaryEntry>().Count(page => (bool)page.Value);
            int i = 0;

            // Numbering starts at 1 and counts only available pages; availability true, false,
            // true gives PageIndex 1, -1, 2.
            int index = 1 ;
  
            foreach (System.Collections.DictionaryEntry page in pages)
            {
                // Items added here pick up the IsValid handler through Pages_CollectionChanged.
                if (i >= _progressHeaderItems.Count)
                    _progressHeaderItems.Add(new ProgressHeaderItem());
                var item = _progressHeaderItems[i];
                item.ItemName = (string)page.Key;
                item.PageIndex = (bool)page.Value ? index++ : -1;
                item.IsAvailable = (bool)page.Value;
                item.TotalPages = totalPages;
                i++;
            }
            // Items beyond the dictionary's count are removed, and their handlers are detached
            // through the same collection event.
            while (_progressHeaderItems.Count > i)
                _progressHeaderItems.RemoveAt(i);
            RaisePropertyChanged(nameof(ProgressHeaderItems));
            // Resizes with the last known width; nothing happens if no width has been set yet.
            CalculateProgressHeaderItemsSize(_actualWidth);
        }

        private void InitializeProgressHeaderItems(System.Collections.Specialized.IOrderedDictionary pages)
        {
            if (pages == null)
                return;

            int totalPages = pages.Cast<System.Collections.DictionaryEntry>().Count(page => (bool)page.Value);
            int index = 0;
            var tmp = from System.Collections.DictionaryEntry page in pages
                      select new ProgressHeaderItem()
                      {
                          // Pre-increment yields the same numbering as the update path, starting
                          // at 1.
                          PageIndex = (bool)page.Value ? ++index : -1,
                          TotalPages = totalPages,
                          ItemName = (string)page.Key,
                          IsAvailable = (bool)page.Value
                      };
            // Assigning through the property attaches the handlers; the first available page then
            // becomes current.
            ProgressHeaderItems = new ObservableCollection<IProgressHeaderItem>(tmp.ToList());
            SetCurrentPage(FirstAvailableItemIndex);
        }

        /// <summary>
        /// Goes through items in collection order, marking each visited, and stops after the first
        /// item whose PageIndex reaches the highest visited index; only items before that point get
        /// NextIsVisited. Unavailable items on the way have PageIndex -1, which is below that
        /// index, so they are marked as well.
        /// </summary>
        private void UpdateVisitedPages()
        {
            if(CurrentPage == null)
                return;

            var indexOfLastVisited = HighestPageIndexVisited;

            foreach (var item in _progressHeaderItems)
            {
                item.IsVisited = true;
                item.PreviousIsVisited = true;

                if (item.PageIndex < indexOfLastVisited)
                    item.NextIsVisited = true;

                if (item.PageIndex >= indexOfLastVisited)
                    return;
            }
        }

        #region EventHandling
        private void AddEventhandlers(ObservableCollection<IProgressHeaderItem> items)
        {
            foreach (var item in items)
            {
                // The cast requires every item to be a ProgressHeaderItem; any other
                // IProgressHeaderItem throws InvalidCastException.
                var headerItem = (ProgressHeaderItem)item;
                headerItem.PropertyChanged += Pages_PropertyChanged;
            }

            items.CollectionChanged += Pages_CollectionChanged;
        }

        private void RemoveEventhandlers(ObservableCollection<IProgressHeaderItem> items)
        {
            foreach (var item in items)
            {
                var headerItem = (ProgressHeaderItem)item;
                headerItem.PropertyChanged -= Pages_PropertyChanged;
            }

            items.CollectionChanged -= Pages_CollectionChanged;
        }

        /// <summary>
        /// Keeps item handlers in step with items added or removed after the collection was
        /// attached.
        /// </summary>
        private void Pages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (ProgressHeaderItem oldItem in e.OldItems)
                {
                    oldItem.PropertyChanged -= Pages_PropertyChanged;
                }
            }
            if (e.NewItems != null)
            {
                foreach (ProgressHeaderItem newItem in e.NewItems)
                {
                    newItem.PropertyChanged += Pages_PropertyChanged;
                }
            }
        }

        private void Pages_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes of validity affect the completed-steps message.
            if (e.PropertyName != "IsValid")
                return;
            RaisePropertyChanged(nameof(CompletedProgressStepsMessage));
        }
        #endregion


        #region IDisposable Members

        /// <summary>
        /// Detaches the handlers so the collection and its items no longer call into this header.
        /// </summary>
        public void Dispose()
        {
            if (_progressHeaderItems != null)
                RemoveEventhandlers(_progressHeaderItems);
        }
        #endregion
    }
}
