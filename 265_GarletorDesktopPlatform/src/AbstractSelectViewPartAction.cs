/*
 * Lets the user switch among the visible view parts of the window's active view through a picker
 * dialog. Execute builds the list with the active part first and stops when it has fewer than two
 * entries. Otherwise the dialog gets the primary shortcuts of the next and previous actions and
 * opens on the entry the derived class picks. After the dialog closes, the chosen part's reference
 * in the active view is made active and shown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Base of SelectNextViewPartAction and SelectPreviousViewPartAction: offers the visible view
    /// parts of the active view in a picker, the active part first (after the 014 copy in
    /// Garletor.MultiTerm.Desktop.Platform.AbstractSelectViewPartAction).
    /// </summary>
    public abstract class AbstractSelectViewPartAction : AbstractAction
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IActionService _actionService;
        private readonly IInternalUIFactory _internalUIFactory;

        protected AbstractSelectViewPartAction(IStudioWindow studioWindow, IActionService actionService, IInternalUIFactory internalUIFactory)
        {
            _studioWindow = studioWindow;
            _actionService = actionService;
            _internalUIFactory = internalUIFactory;
        }

        /// <summary>
        /// Returns the entry the picker opens on; Execute only calls it with at least two entries.
        /// </summary>
        public abstract IViewPart GetSelectedViewPart(IEnumerable<IViewPart> viewPartHistory);

        public override void Execute()
        {
            // With only the active part visible the list has one entry, so there is nothing to
            // switch to.
            var history = GetVisibleViewPartsHistory();
            if (history.Count < 2)
            {
                return;
            }

            using (ISelectViewPartDialog dialog = _internalUIFactory.CreateSelectViewPartDialog(history))
            {
                dialog.NextKeys = _actionService.GetPrimaryShortcut("SelectNextViewPartAction");
                dialog.PreviousKeys = _actionService.GetPrimaryShortcut("SelectPreviousViewPartAction");
                dialog.SelectedViewPart = GetSelectedViewPart(history);

                dialog.ShowDialog();

                IViewPart selected = dialog.SelectedViewPart;
                if (selected == null || !(_studioWindow.ActiveView is IViewWithParts view))
                {
                    return;
                }

                // The dialog hands back a part, not a reference, so the reference is found by
                // identity among the initialized ones; with no match the view is left as it was.
                IViewPartReference reference = view.ViewParts.FirstOrDefault(r => r.IsInitialized && r.ViewPart == selected);
                if (reference != null)
                {
                    view.ActiveViewPart = reference;
                    view.ShowViewPart(reference);
                }
            }
        }

        private List<IViewPart> GetVisibleViewPartsHistory()
        {
            var result = new List<IViewPart>();
            if (!(_studioWindow.ActiveView is IViewWithParts view))
            {
                return result;
            }

            // The active part leads and the rest follow in the view's order, with the active one
            // skipped so it appears once: parts A, B and C all visible with B active give B, A, C.
            var active = view.ActiveViewPart;
            if (active != null && active.IsInitialized && active.ViewPart != null && active.ViewPart.IsVisible)
            {
                result.Add(active.ViewPart);
            }

            result.AddRange(view.ViewParts
                .Where(r => r != active && r.IsInitialized && r.ViewPart != null && r.ViewPart.IsVisible)
                .Select(r => r.ViewPart));
            return result;
        }
    }
}
