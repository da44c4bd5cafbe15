/*
 * Switches the Editor's TQA view part on or off in the ribbon. It also relabels the Review tab's
 * track changes group to match. Both public methods find ribbon tabs by path through the injected
 * ribbon and find groups and items by Id, then refresh the command bar so the change appears. They
 * do nothing when the view has no active view part.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using System.Linq;

namespace Garletor.TranslationStudio.Editor.TQA
{
    public class TqaVisibilityHelper : ITqaVisibilityHelper
    {
        private readonly IViewWithParts _view;
        private readonly IRibbon _ribbon;

        public TqaVisibilityHelper(IViewWithParts view, IRibbon ribbon)
        {
            _view = view;
            _ribbon = ribbon;
        }

        public void ShowTQA()
        {
            if (_view.ActiveViewPart == null)
            {
                return;
            }
            // Passing false makes the TQA item visible, and the track changes group takes its
            // group-name text.
            SetRibbonGroupItemVisibility("viewRibbon", "informationRibbonGroup", "EditorView.TQAsViewPart", false);
            SetRibbonGroupText("ReviewRibbon", "TrackChangesRibbonGroup", StringResources.TrackChangesRibbonGroup_Name);
        }

        public void HideTQA()
        {
            if (_view.ActiveViewPart == null)
            {
                return;
            }
            // Hiding also closes the open TQA view part after its ribbon item is hidden.
            SetRibbonGroupItemVisibility("viewRibbon", "informationRibbonGroup", "EditorView.TQAsViewPart", true);
            SetRibbonGroupText("ReviewRibbon", "TrackChangesRibbonGroup", StringResources.TrackChanges_Menu);
            IViewPart viewPart = _view.ViewParts["EditorView.TQAsViewPart"];
            _view.HideViewPart(viewPart);
        }

        private void SetRibbonGroupText(string ribbonTab, string ribbonGroup, string text)
        {
            var reviewTab = _ribbon.FindRibbonTabByPath(ribbonTab);

            // Only the first group with a matching Id is relabelled. If it is missing or is not an
            // ISubRibbonGroup, the ribbon is left unchanged.
            var groups = reviewTab.Items.FirstOrDefault(group => group.Id == ribbonGroup) as ISubRibbonGroup;

            if (groups == null)
            {
                return;
            }

            groups.Text = text;

            groups.UpdateCommandBar(true);
        }

        private void SetRibbonGroupItemVisibility(string ribbonTab, string ribbonGroup, string groupItem, bool hide)
        {
            var reviewTab = _ribbon.FindRibbonTabByPath(ribbonTab);

            // Unlike SetRibbonGroupText, every group with this Id is searched. The search stops
            // after the first group that holds the item.
            var groups = reviewTab.Items.Where(group => group.Id == ribbonGroup);

            foreach (var @group in groups)
            {
                var subRibbon = group as ISubRibbonGroup;
                if (subRibbon != null)
                {
                    var items = subRibbon.Items.FirstOrDefault(item => item.Id == groupItem);
                    if (items != null)
                    {
                        // The flag is inverted, so hide true sets Visible false.
                        items.Visible = !hide;
                        // update the command bar to process the visibility change
                        reviewTab.UpdateCommandBar(true);
                        return;
                    }
                }
            }
        }
    }
}
