/*
 * Holds the display state of one page in the progress header: ProgressHeader numbers it, marks it
 * current or visited and sizes its line and text, and the view reads these values. Most values are
 * stored through the base class's Get and Set, keyed by the property.
 */
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.Desktop.Platform.Wizard
{
    /// <summary>
    /// One page in the progress header. First and last are derived from the 1-based PageIndex and
    /// TotalPages.
    /// </summary>
    public class ProgressHeaderItem : ViewModelBase, IProgressHeaderItem
    {
        /// <summary>
        /// An unavailable page has PageIndex -1, so it is never first; with one available page,
        /// index 1 equals TotalPages 1 and the page is both first and last.
        /// </summary>
        public bool IsFirstPage => PageIndex == 1;

        /// <summary>
        /// For example, with 3 of 5 pages available, the third available page has PageIndex 3 and
        /// TotalPages 3, so it is last.
        /// </summary>
        public bool IsLastPage => PageIndex == TotalPages;

        public int PageIndex
        {
            get { return Get(() => PageIndex); }
            set { Set(() => PageIndex, value); }
        }

        /// <summary>
        /// Unlike its neighbours, this is a plain auto-property that ProgressHeader writes together
        /// with PageIndex; it does not go through Set.
        /// </summary>
        public int TotalPages { get; set; }

        public string ItemName
        {
            get { return Get(() => ItemName); }
            set { Set(() => ItemName, value); }
        }

        /// <summary>
        /// Half the gap between icons, as computed by CalculateProgressHeaderItemsSize.
        /// </summary>
        public double ItemLineWidth
        {
            get { return Get(() => ItemLineWidth); }
            set { Set(() => ItemLineWidth, value); }
        }

        /// <summary>
        /// Half a gap plus the icon width for end pages, a full gap plus the icon width for inner
        /// ones.
        /// </summary>
        public double ItemTextWidth
        {
            get { return Get(() => ItemTextWidth); }
            set { Set(() => ItemTextWidth, value); }
        }

        public bool IsCurrentPage
        {
            get { return Get(() => IsCurrentPage); }
            set { Set(() => IsCurrentPage, value); }
        }

        public bool IsAvailable
        {
            get { return Get(() => IsAvailable); }
            set { Set(() => IsAvailable, value); }
        }

        /// <summary>
        /// Set when the page is shown, and also for every available page up to the furthest one
        /// visited.
        /// </summary>
        public bool IsVisited
        {
            get { return Get(() => IsVisited); }
            set { Set(() => IsVisited, value); }
        }

        /// <summary>
        /// True when the page's index is below the furthest visited index, so the way to the next
        /// page has been visited.
        /// </summary>
        public bool NextIsVisited
        {
            get { return Get(() => NextIsVisited); }
            set { Set(() => NextIsVisited, value); }
        }

        public bool PreviousIsVisited
        {
            get { return Get(() => PreviousIsVisited); }
            set { Set(() => PreviousIsVisited, value); }
        }

        public bool IsValid
        {
            get { return Get(() => IsValid); }
            set { Set(() => IsValid, value); }
        }

        public bool IsComplete
        {
            get { return Get(() => IsComplete); }
            set { Set(() => IsComplete, value); }
        }

        public bool InheritedSettings
        {
            get { return Get(() => InheritedSettings); }
            set { Set(() => InheritedSettings, value); }
        }
    }
}
