namespace Garletor.Desktop.Platform.InternalUI
{
    /// <summary>
    /// The control that shows a view's parts. It raises the showing, hiding, activating and
    /// removing of parts, which the view turns into calls on the parts themselves.
    /// </summary>
    public interface IViewWithPartsContentControl : IInternalUIControl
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

        /// <summary>
        /// Takes the view's parts; called once, before Create.
        /// </summary>
        void Init(IViewWithParts view);

        IInternalUIControl Create();

        void SetActiveViewPart(IViewPartReference viewPartReference);

        void InitializeViewPart(IViewPartReference viewPartReference);

        void UpdateViewPartProperties(IViewPartReference viewPartReference);

        void ShowViewPart(IViewPartReference viewPartReference, bool selectTab = true);

        bool CanShowViewPartWithoutHidingAnotherViewPart(IViewPartReference viewPartToShow, IViewPartReference controlPaneThatCannotBeHidden);

        void FlashViewPart(IViewPartReference viewPartReference);

        void HideViewPart(IViewPartReference viewPartReference);

        /// <summary>
        /// Rebuilds the control from the view's whole list of parts.
        /// </summary>
        void ReloadViewParts();

        void NotifyViewPartAdded(IViewPartReference viewPartReference);

        void NotifyViewPartRemoved(IViewPartReference viewPartReference);

        bool IsInView(IViewPartReference viewPartReference);

        bool IsVisible(IViewPartReference viewPartReference);
    }
}
