using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.Implementation.Wizard.EventArgs;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.Desktop.Platform.Wizard
{
    /// <summary>
    /// View model of the wizard's progress header: one item per page, in the wizard's order, with
    /// unavailable pages keeping PageIndex -1. The wizard tells it which page is shown; a click on
    /// a visited page asks the wizard to go there.
    /// </summary>
    public class ProgressHeader : ViewModelBase, IProgressHeader, IDisposable
    {
        private const int WindowMargin = 60;
        private const double IconWidth = 18;
        private double _actualWidth;

        public ProgressHeader()
        {
            ProgressHeaderItems = new ObservableCollection<IProgressHeaderItem>();
        }

        /// <summary>
        /// Raised when the user picks a page in the header that the wizard may go to.
        /// </summary>
        public event EventHandler<SelectedPageEventArgs> SelectedPage;

        public ObservableCollection<IProgressHeaderItem> ProgressHeaderItems
        {
            get { return Get(() => ProgressHeaderItems); }
            private set { Set(() => ProgressHeaderItems, value); }
        }

        /// <summary>
        /// Whether the view moves the keyboard focus to the current page's item.
        /// </summary>
        public bool ShouldFocusCurrentPageHeader
        {
            get { return Get(() => ShouldFocusCurrentPageHeader); }
            set { Set(() => ShouldFocusCurrentPageHeader, value); }
        }

        public IProgressHeaderItem CurrentPage
        {
            get { return Get(() => CurrentPage); }
            private set { Set(() => CurrentPage, value); }
        }

        /// <summary>
        /// One item for each page, by its name and whether it is available.
        /// </summary>
        public void Initialize(IList<KeyValuePair<string, bool>> pages)
        {
            ProgressHeaderItems = new ObservableCollection<IProgressHeaderItem>(
                pages.Select(page => (IProgressHeaderItem)new ProgressHeaderItem { ItemName = page.Key }));
            UpdateAvailablePages(pages.Select(page => page.Value).ToList());
        }

        /// <summary>
        /// Available pages are numbered from 1 in order; unavailable ones get -1 and are never first
        /// or last.
        /// </summary>
        public void UpdateAvailablePages(IList<bool> available)
        {
            int totalPages = available.Count(a => a);
            int index = 1;
            for (int i = 0; i < ProgressHeaderItems.Count; i++)
            {
                var item = ProgressHeaderItems[i];
                item.IsAvailable = available[i];
                item.PageIndex = available[i] ? index++ : -1;
                item.TotalPages = totalPages;
            }

            CalculateProgressHeaderItemsSize(_actualWidth);
        }

        /// <summary>
        /// Marks the page shown: it is the current page and has been visited, as has every page
        /// before the furthest one visited.
        /// </summary>
        public void SetCurrentPage(int index, bool isValid)
        {
            if (index < 0 || index >= ProgressHeaderItems.Count)
            {
                return;
            }

            foreach (var item in ProgressHeaderItems)
            {
                item.IsCurrentPage = false;
            }

            var current = ProgressHeaderItems[index];
            current.IsCurrentPage = true;
            current.IsVisited = true;
            current.IsValid = isValid;
            CurrentPage = current;

            int furthest = ProgressHeaderItems.Where(item => item.IsVisited && item.IsAvailable)
                .Select(item => item.PageIndex).DefaultIfEmpty(current.PageIndex).Max();
            foreach (var item in ProgressHeaderItems.Where(item => item.IsAvailable))
            {
                item.PreviousIsVisited = item.PageIndex <= furthest;
                item.NextIsVisited = item.PageIndex < furthest;
                item.IsVisited |= item.PageIndex <= furthest;
            }
        }

        /// <summary>
        /// Only a page that is available and has been visited can be gone back to.
        /// </summary>
        public void MoveToSelectedPage(IProgressHeaderItem item)
        {
            int position = ProgressHeaderItems.IndexOf(item);
            if (position < 0 || !item.IsAvailable || !item.IsVisited || item == CurrentPage)
            {
                return;
            }

            SelectedPage?.Invoke(this, new SelectedPageEventArgs { ProgressHeaderItem = item, PagePosition = position });
        }

        /// <summary>
        /// The space the icons leave is split over the gaps between the available pages; end pages
        /// draw half a gap of line, inner pages half a gap on each side. A width of 0 or less keeps
        /// the last one.
        /// </summary>
        public void CalculateProgressHeaderItemsSize(double actualWidth)
        {
            var availablePages = ProgressHeaderItems.Count(a => a.IsAvailable);
            if (actualWidth <= 0 || availablePages < 2)
            {
                return;
            }

            _actualWidth = actualWidth;
            var lineSpace = actualWidth - WindowMargin - IconWidth * availablePages;
            var gap = lineSpace / (availablePages - 1);

            foreach (var item in ProgressHeaderItems)
            {
                item.ItemLineWidth = gap / 2;
                item.ItemTextWidth = item.IsFirstPage || item.IsLastPage ? gap / 2 + IconWidth : gap + IconWidth;
            }
        }

        public void Dispose()
        {
            SelectedPage = null;
        }
    }
}
