/*
 * Execute takes the active docking view's history of visible view parts, asks the subclass through
 * GetSelectedViewPart which one to preselect, and shows a modal selection dialog seeded with that
 * choice. The dialog also gets the primary shortcuts of the next and previous actions, looked up
 * by action id. When the dialog closes with a choice, that view part is made active, shown and
 * selected in the docking view.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;



namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Abstract base class for SelectNextViewPartAction and SelectPreviousViewPartAction.
    /// Only the visible view parts of the active docking view are offered by this action.
    /// </summary>
    public abstract class AbstractSelectViewPartAction : AbstractStaticAction
    {
        /// <summary>
        /// Execute only calls this with a history of at least two entries; the result becomes the
        /// dialog's initial selection.
        /// </summary>
        public abstract IViewPartReference GetSelectedViewPart(ViewPartReferenceCollection viewPartHistory);

        #region Public
        /// <summary>
        /// Runs the action and presents a satellite window with all visible view parts for a given view.
        /// </summary>
        public override void Execute()
        {
            ViewPartReferenceCollection viewPartHistory = ActiveDockingView.GetVisibleViewPartsHistory();

            // With fewer than two visible view parts there is nothing to switch between, so no
            // dialog is shown.
            if (viewPartHistory.Count < 2)
            {
                return;
            }

            IViewPartReference viewPart = GetSelectedViewPart(viewPartHistory);

            using (ISelectViewPartDialog dialog = Implementation.InternalUIFactory.Instance.CreateSelectViewPartDialog(viewPartHistory))
            {
                dialog.NextKeys = NextKeys;
                dialog.PreviousKeys = PreviousKeys;
                dialog.SelectedViewPart = viewPart;

                dialog.ShowDialog();

                // Read after the modal dialog closes; a null result leaves the docking view
                // unchanged.
                IViewPartReference selectedViewPart = dialog.SelectedViewPart;

                if (selectedViewPart != null)
                {
                    ActiveDockingView.ActiveViewPart = selectedViewPart;
                    ActiveDockingView.ShowViewPart(selectedViewPart);
                    ActiveDockingView.SelectViewPart(selectedViewPart);
                }
            }
        }
        #endregion

        #region Private

        private Keys NextKeys
        {
            // The id strings match the StaticAction Ids declared on SelectNextViewPartAction and
            // SelectPreviousViewPartAction.
            get { return Window.ActionService.GetPrimaryShortcut("SelectNextViewPartAction"); }
        }

        private Keys PreviousKeys
        {
            get { return Window.ActionService.GetPrimaryShortcut("SelectPreviousViewPartAction"); }
        }

        private AbstractDockingView ActiveDockingView
        {
            get { return Window.ActiveView.View as AbstractDockingView; }
        }

        #endregion
    }
}
