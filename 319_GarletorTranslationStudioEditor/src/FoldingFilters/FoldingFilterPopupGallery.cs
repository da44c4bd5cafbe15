/*
 * Builds the ribbon popup gallery that lists the provider's visible folding filters in fixed
 * sections, with one registered action per filter. Create makes the gallery, using the selected
 * filter's name as its text. It is the only member that assigns the gallery field, which the
 * change handler and the timer tick both use. After that, the gallery text follows the provider's
 * SelectedFilterChanged event. Activate focuses the gallery and opens its drop-down from a
 * one-shot timer tick.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters
{
    public class FoldingFilterPopupGallery
    {
        private readonly IActionService _actionService;
        private readonly IInternalUIFactory _internalUIFactory;
        private readonly IFoldingFilterProvider _foldingFilterProvider;
        private ICommandBarPopupGallery _gallery;
        private Timer _dropDownGallerytimer;

        public FoldingFilterPopupGallery(IActionService actionService, IInternalUIFactory internalUIFactory, IFoldingFilterProvider foldingFilterProvider)
        {
            _actionService = actionService;
            _foldingFilterProvider = foldingFilterProvider;
            _foldingFilterProvider.SelectedFilterChanged += FoldingFilterProviderOnSelectedFilterChanged;
            _internalUIFactory = internalUIFactory;
        }

        private void FoldingFilterProviderOnSelectedFilterChanged(object sender, System.EventArgs eventArgs)
        {
            // SelectedFilter is cast to IFoldingFilterDropDownElement to reach Name, so the
            // selected filter is expected to implement that interface.
            _gallery.Text = ((IFoldingFilterDropDownElement)_foldingFilterProvider.SelectedFilter).Name;
        }

        public void Create(IRibbonGroup group)
        {
            _gallery = _internalUIFactory.CreateCommandBarPopupGallery(
                "FoldingFiltersGallery", ((IFoldingFilterDropDownElement)_foldingFilterProvider.SelectedFilter).Name);
            _gallery.Icon = PluginResources.FoldingFilters_Icon;
            AddGalleryActions(_gallery);
            group.Add(_gallery);
        }
        private void AddGalleryActions(ICommandBarPopupGallery gallery)
        {
            // The order of this list fixes the order of the gallery sections. A visible filter
            // whose GroupId matches none of these ids gets no action.
            var groups = new List<FoldingFilterGroupItem>
            {
                new FoldingFilterGroupItem("FoldingFilterHeaderAllSegments", StringResources.FoldingFilterHeaderAllSegments),
                new FoldingFilterGroupItem("FoldingFilterHeaderSegmentTypes", StringResources.FoldingFilterHeaderSegmentTypes),
                new FoldingFilterGroupItem("FoldingFilterHeaderRepetitions", StringResources.FoldingFilterHeader_Repetitions_Name),
                new FoldingFilterGroupItem("FoldingFilterHeaderSegmentReviewStatuses", StringResources.FoldingFilterHeaderSegmentReviewStatuses),
                new FoldingFilterGroupItem("FoldingFilterHeaderReview", StringResources.FoldingFilterHeaderReview),
                new FoldingFilterGroupItem("FoldingFilterHeaderSegmentLocking", StringResources.FoldingFilterHeaderSegmentLocking),
                new FoldingFilterGroupItem("FoldingFilterHeaderSegmentContent", StringResources.FoldingFilterHeaderSegmentContent)
            };

            var filters = _foldingFilterProvider.GetVisibleFilters();
            foreach (var group in groups)
            {
                var list = new List<IAction>();
                // Grouping is by exact GroupId match, and filters keep the provider's order within
                // a section. A section with no filters is still added, with an empty item list.
                var filtered = filters.Where(f => f.GroupId == group.Id);
                foreach (var dropDownElement in filtered)
                {
                    var action = new FoldingFilterAction(dropDownElement, _foldingFilterProvider);
                    _actionService.RegisterDynamicAction(action);
                    list.Add(action);
                    group.Items.Add(action.Id);
                }
                gallery.AddRange(list);
                // AddGroup receives the ids collected above, which links the section to the
                // actions just added.
                gallery.AddGroup(group.Id, group.Name, group.Items);
            }
        }

        private Timer DropDownGallerytimer
        {
            get
            {
                if (_dropDownGallerytimer == null)
                {
                    // The timer is created on first use with a 10 ms interval, and the tick
                    // handler is attached only here, once.
                    _dropDownGallerytimer = new Timer {Interval = 10};
                    _dropDownGallerytimer.Tick += DropDownGallerytimerOnTick;
                }
                return _dropDownGallerytimer;
            }
        }
        /// <summary>
        /// Opens the drop-down and then stops the timer, so each Start yields a single drop-down.
        /// </summary>
        private void DropDownGallerytimerOnTick(object sender, System.EventArgs e)
        {
            _gallery.DropDown();
            DropDownGallerytimer.Stop();
        }

        /// <summary>
        /// Does nothing before Create. Otherwise it focuses the gallery and leaves the drop-down to
        /// the next timer tick, after this call returns.
        /// </summary>
        public void Activate()
        {
            if (_gallery != null)
            {
                _gallery.SetFocus();
                DropDownGallerytimer.Start();
            }
        }
    }
}
