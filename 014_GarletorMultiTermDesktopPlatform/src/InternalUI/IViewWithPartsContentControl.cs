/*
 * Lays out a view's parts through show, hide, activate, deactivate and remove requests, and
 * reports each of these as a pair of events, one before and one after. The deactivating and
 * removing events use the cancel handler type, so a handler can stop those two steps. Init binds
 * the control to its view, and the Notify methods report parts added to or removed from the view.
 */
namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
    /// <summary>
    /// The control that lays out the view parts of a view and reports what the user does with them.
    /// </summary>
    internal interface IViewWithPartsContentControl : IInternalUIControl
    {
        event ViewPartStateEventHandler ShowingViewPart;

        event ViewPartStateEventHandler ViewPartShown;

        event ViewPartStateEventHandler HidingViewPart;

        event ViewPartStateEventHandler ViewPartHidden;

        event ViewPartStateEventHandler ActivatingViewPart;

        event ViewPartStateEventHandler ViewPartActivated;

        event ViewPartStateCancelEventHandler DeactivatingViewPart;

        event ViewPartStateEventHandler ViewPartDeactivated;

        event ViewPartStateCancelEventHandler RemovingViewPart;

        event ViewPartStateEventHandler ViewPartRemoved;

        event ViewPartStateEventHandler ActiveViewPartChanged;

        void Init(IViewWithParts view);

        void SetActiveViewPart(IViewPartReference viewPartReference);

        void InitializeViewPart(IViewPartReference viewPartReference);

        void UpdateViewPartProperties(IViewPartReference viewPartReference);

        void ShowViewPart(IViewPartReference viewPartReference);

        /// <summary>
        /// The second argument names a part that must stay visible, and the method reports whether
        /// the first part can be shown without hiding any part.
        /// </summary>
        bool CanShowViewPartWithoutHidingAnotherViewPart(IViewPartReference viewPartToShow, IViewPartReference controlPaneThatCannotBeHidden);

        void FlashViewPart(IViewPartReference viewPartReference);

        void HideViewPart(IViewPartReference viewPartReference);

        void ReloadViewParts();

        void NotifyViewPartAdded(IViewPartReference viewPartReference);

        void NotifyViewPartRemoved(IViewPartReference viewPartReference);

        /// <summary>
        /// IsInView and IsVisible are separate checks, so a part can be in the view without being
        /// visible.
        /// </summary>
        bool IsInView(IViewPartReference viewPartReference);

        bool IsVisible(IViewPartReference viewPartReference);
    }
}
