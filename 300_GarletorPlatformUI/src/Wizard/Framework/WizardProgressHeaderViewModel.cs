using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.Platform.UI.Wizard.Framework
{
    public class WizardProgressHeaderViewModel : ViewModelBase
    {
		#region Fields

	    private int _selectedIndex;

		#endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardProgressHeaderViewModel"/> class.
        /// </summary>
        public WizardProgressHeaderViewModel()
        {
            ProgressHeaderItems = new ObservableCollection<IProgressHeaderItem>();
            CompletedProgressStepsMessage = string.Empty;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the selected page command.
        /// </summary>
        /// <value>
        /// The selected page command.
        /// </value>
        public ICommand SelectedPageCommand { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if the UI should focus the current wizard page header.
        /// </summary>
        /// <value>
        /// The should focus property.
        /// </value>
        public bool ShouldFocusCurrentPageHeader
        {
            get { return Get(() => ShouldFocusCurrentPageHeader); }
            set { Set(() => ShouldFocusCurrentPageHeader, value); }
        }

        /// <summary>
        /// Gets or sets the progress header items.
        /// </summary>
        /// <value>
        /// The progress header items.
        /// </value>
        public ObservableCollection<IProgressHeaderItem> ProgressHeaderItems
        {
            get { return Get(() => ProgressHeaderItems); }
            set { Set(() => ProgressHeaderItems, value); }
        }

        /// <summary>
        /// Gets or sets the completed progress steps message.
        /// </summary>
        /// <value>
        /// The completed progress steps message.
        /// </value>
        public string CompletedProgressStepsMessage
        {
            get { return Get(() => CompletedProgressStepsMessage); }
            set { Set(() => CompletedProgressStepsMessage, value); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Resizes all progress header items.
        /// </summary>
        /// <param name="width">The header control width.</param>
        /// <param name="iconWidth">The icon control width.</param>
        public void ResizeItems(double width, double iconWidth)
        {
            // Skips the call when the width is zero or negative, so no widths are computed before
            // the header has a size.
            if (width <= 0)
            {
                return;
            }

            // Only available items take part in the width split, but every item receives the
            // resulting widths.
            var numberOfItems = ProgressHeaderItems.Count(a => a.IsAvailable);
            var numberOfIcons = iconWidth * numberOfItems;
            var icorrectWidth = width - numberOfIcons;

            // The space left after the icons is split across the gaps between items. For example,
            // width 500, icon 20 and 5 items give 400 / 4 = 100. Lines get 50, middle texts get
            // 120, and the first and last texts get 70.
            var correctItemWidth = icorrectWidth / Math.Max(numberOfItems - 1, 1);

            foreach (var headerItem in ProgressHeaderItems)
            {
                headerItem.ItemLineWidth = (correctItemWidth / 2);
                headerItem.ItemTextWidth = headerItem.IsFirstPage || headerItem.IsLastPage
                    ? (correctItemWidth / 2) + iconWidth
                    : correctItemWidth + iconWidth;
            }
        }

        /// <summary>
        /// Updates the selection.
        /// </summary>
        /// <param name="newSelectedIndex">New selected index.</param>
        public void UpdateSelection(int newSelectedIndex)
        {
            // _selectedIndex starts at 0, so the first call clears the first item.
            ProgressHeaderItems[_selectedIndex].IsCurrentPage = false;

            if (newSelectedIndex > _selectedIndex)
            {
                // Only a forward move marks the item being left as having a visited successor.
                ProgressHeaderItems[_selectedIndex].NextIsVisited = true;
            }

            // Count the number of available pages
            var totalPages = ProgressHeaderItems.Count(i => i.IsAvailable);
            // Determine the page number
            var page = Math.Max(_selectedIndex, newSelectedIndex) + 1;

            CompletedProgressStepsMessage = string.Format(StringResources.ProgressHeader_CompletedProgressStepsMessage, page, totalPages);

            _selectedIndex = newSelectedIndex;
            ProgressHeaderItems[_selectedIndex].IsVisited = true;
            ProgressHeaderItems[_selectedIndex].IsCurrentPage = true;
        }

        #endregion
    }
}
