/*
 * Holds the display state of one page in the wizard progress header. Nearly every property is kept
 * through the base view model's Get and Set with a property expression, while TotalPages is a
 * plain auto-property. IsFirstPage and IsLastPage are computed from PageIndex and TotalPages;
 * unavailable pages carry PageIndex -1, so they are neither first nor last.
 */
using System.Linq.Expressions;
using System.Windows;
using Garletor.MultiTerm.Desktop.Platform.MVVM;
using Garletor.MultiTerm.Desktop.Platform.Wizard;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Wizard
{
    public class ProgressHeaderItem : ViewModelBase, IProgressHeaderItem
    {
        public bool IsFirstPage => PageIndex == 1;

        /// <summary>
        /// With a single available page, that page is both first and last.
        /// </summary>
        public bool IsLastPage => PageIndex == TotalPages;


        public int PageIndex
        {
            get { return Get(() => PageIndex); }
            set
            {
                // An equal value returns early, so Set is called only for a real change.
                if(PageIndex == value)
                    return;
                Set(() => PageIndex, value);

            }
        }

        /// <summary>
        /// Changing this does not go through the base Set call used by the other properties.
        /// </summary>
        public int TotalPages { get; set; }

        public string ItemName
        {
            get { return Get(() => ItemName); }
            set { Set(() => ItemName, value); }
        }

        public double ItemLineWidth
        {
            get { return Get(() => ItemLineWidth); }
            set
            {
                // Widths are compared exactly as doubles, so any small difference after a resize
                // counts as a change.
                if(ItemLineWidth == value)
                    return;

                Set(() => ItemLineWidth, value);
            }
        }

        public double ItemTextWidth
        {
            get { return Get(() => ItemTextWidth); }
            set
            {
                if(ItemTextWidth == value)
                    return;
                Set(() => ItemTextWidth, value);
            }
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

        public bool IsVisited
        {
            get { return Get(() => IsVisited); }
            set { Set(() => IsVisited, value); }
        }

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

        /// <summary>
        /// ProgressHeader listens for changes to this property to refresh its completed-steps
        /// message.
        /// </summary>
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
